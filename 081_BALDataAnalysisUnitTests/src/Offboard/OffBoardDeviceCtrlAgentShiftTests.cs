/*
 * Replays sequences of JSON conversation events through InjectConversationEvent and then checks
 * how the agent fsAgent1 reacts, in both its current state and its shift statistics. The agent,
 * media, queue and statistics objects all come from OffboardTesterBase and are shared by every
 * step of a test. Each test feeds its events strictly in the order they are written. A later event
 * depends on the agent state left by the earlier ones, and the gaps between the T timestamps are
 * what the expected durations are built from. The cases cover make-busy (MKB) codes, DND codes,
 * the work timer, group join and leave, and per-interval MKB totals.
 */
using System;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.Framework.Common.Reflection;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    /// <summary>
    /// Every member used here (mStats, fsAgent1, fsMedia1, fsQueue1 and InjectConversationEvent) is
    /// inherited from OffboardTesterBase. The tests read their results only through fsAgent1 and
    /// its ShiftStats.
    /// </summary>
    [TestFixture]
    public class OffBoardDeviceCtrlAgentShiftTests : OffboardTesterBase
    {
        /// <summary>
        /// Two events arrive for device 2000, and the second one carries an MKB field filled from a
        /// looked-up code. The test then expects the agent to be in the Misc state, holding the
        /// default MKB code.
        /// </summary>
        [Test]
        public void TestAgnAgentSetMKB()
        {
            // Call tracking is pointed at fsMedia1 before any event is injected, and all the tests
            // except the last one start this way.
            mStats.CallTracking.TimeKeepingMedia = fsMedia1;
            // The looked-up code's PKey is pasted into the event JSON, so this lookup has to
            // happen before the strings are built. It pairs ID "0" with the site of fsMedia1.
            MKBCode mkbcode = mStats.GetMKBCode("0", fsMedia1.FKSite);
            // Only the second string has the "MKB" property appended. The first string puts the
            // agent on device 2000 without any code, and the second, stamped about 22.6 seconds
            // later, applies the looked-up code.
            string[] testStrings= new string[]
            {"{\"T\":\"2014-11-18T17:27:36.9484406Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3}",
            "{\"T\":\"2014-11-18T17:27:59.5797418Z\",\"ET\":24,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3,\"MKB\":\""+mkbcode.PKey+"\"}"};
            // Events are injected one at a time in array order, since each one changes agent state
            // that the next one is read against.
            for (int i = 0; i < testStrings.Length; i++)
            {
                InjectConversationEvent(testStrings[i], 2);
            }
            DateTime time = new DateTime(2014, 11, 18, 17, 27, 59);
            // These asserts pass the actual value first and the expected value second. The
            // comparison is the same, but NUnit will label the two values the wrong way round in a
            // failure message.
            Assert.AreEqual(fsAgent1.AgentNow.EventState, AgentStates.Misc);
            // A true value shows that the key returned by GetMKBCode for "0" resolved to the
            // default MKB code on the agent.
            Assert.AreEqual(fsAgent1.MKBCode.IsDefaultMKBCode, true);
        }

        /// <summary>
        /// Builds the same MKB state as TestAgnAgentSetMKB, then injects one more event without an
        /// MKB field. It checks that exactly one MKB period was closed and checks how long that
        /// period lasted.
        /// </summary>
        [Test]
        public void TestAgnAgentRemoveMKBShiftStats()
        {
            // The setup is repeated here rather than shared, so this test does not depend on
            // TestAgnAgentSetMKB having run.
            mStats.CallTracking.TimeKeepingMedia = fsMedia1;
            MKBCode mkbcode = mStats.GetMKBCode("0", fsMedia1.FKSite);
            string[] testStrings= new string[]
            {"{\"T\":\"2014-11-18T17:27:36.9484406Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3}",
            "{\"T\":\"2014-11-18T17:27:59.5797418Z\",\"ET\":24,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3,\"MKB\":\""+mkbcode.PKey+"\"}"};
            for (int i = 0; i < testStrings.Length; i++)
            {
                InjectConversationEvent(testStrings[i], 2);
            }
            DateTime time = new DateTime(2014, 11, 18, 17, 27, 59);
            Assert.AreEqual(fsAgent1.AgentNow.EventState, AgentStates.Misc);
            Assert.AreEqual(fsAgent1.MKBCode.IsDefaultMKBCode, true);
            string test;
            //Take AOD
            test = "{\"T\":\"2014-11-18T17:28:17.9179931Z\",\"ET\":25,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3}";
            // This event is stamped 17:28:17.92, about 18.3 seconds after the MKB event at
            // 17:27:59.58. That gap is the period the duration assert below measures.
            InjectConversationEvent(test, 2);
            // GetOverridingState is checked here instead of AgentNow.EventState. It has to report
            // Available once the event without a code has been processed.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Available);
            // One MKB event followed by one closing event gives a count of exactly 1.
            Assert.AreEqual(fsAgent1.ShiftStats.ShiftDayTotals.MKBCount, 1);
            // The expected 18 is the whole seconds in the roughly 18.3 second gap between the MKB
            // event and the closing event.
            Assert.AreEqual(fsAgent1.ShiftStats.ShiftDayTotals.MKBDuration, 18);
        }



        /// <summary>
        /// Same shape as the MKB test, but the second event carries a "DND" property with a DND
        /// code's PKey. The test expects the DND state and a system DND code.
        /// </summary>
        [Test]
        public void TestAgnAgentSetDND()
        {
            mStats.CallTracking.TimeKeepingMedia = fsMedia1;
            // Unlike the MKB lookup, this call passes Guid.Empty as its second argument instead of
            // the site of fsMedia1. It uses ID "1".
            DNDCode dndcode = mStats.GetDNDCode("1", Guid.Empty);
            // The DND event at 18:57:37.78 follows the first event at 18:57:33.26. The key goes in
            // the same way as the MKB key, string concatenation into the JSON.
            string[] testStrings = new string[]{
            "{\"T\":\"2014-11-18T18:57:33.2619892Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3}",
            "{\"T\":\"2014-11-18T18:57:37.7824207Z\",\"ET\":26,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3,\"DND\":\""+dndcode.PKey+"\"}"};
            for (int i = 0; i < testStrings.Length; i++)
            {
                InjectConversationEvent(testStrings[i], 2);
            }
            // The DND property on the second event has to move the agent's current state to
            // AgentStates.DND.
            Assert.AreEqual(fsAgent1.AgentNow.EventState, AgentStates.DND);
            // A true value means the code found for "1" is flagged as a system DND code on the
            // agent.
            Assert.AreEqual(fsAgent1.DNDCode.IsSystemDNDCode, true);
        }

        /// <summary>
        /// Sets up DND as in TestAgnAgentSetDND, then injects an event without a DND field. It
        /// checks the DND count and duration in the shift day totals.
        /// </summary>
        [Test]
        public void TestAgnAgentRemoveDNDShiftStats()
        {
            mStats.CallTracking.TimeKeepingMedia = fsMedia1;
            // The lookup matches the one in TestAgnAgentSetDND, so both tests work with the same
            // code.
            DNDCode dndcode = mStats.GetDNDCode("1", Guid.Empty);
            string[] testStrings = new string[]{
            "{\"T\":\"2014-11-18T18:57:33.2619892Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3}",
            "{\"T\":\"2014-11-18T18:57:37.7824207Z\",\"ET\":26,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3,\"DND\":\""+dndcode.PKey+"\"}"};
            for (int i = 0; i < testStrings.Length; i++)
            {
                InjectConversationEvent(testStrings[i], 2);
            }
            Assert.AreEqual(fsAgent1.AgentNow.EventState, AgentStates.DND);
            Assert.AreEqual(fsAgent1.DNDCode.IsSystemDNDCode, true);
            string test;
            //Take AOD
            test = "{\"T\":\"2014-11-18T18:57:56.1022771Z\",\"ET\":27,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3}";
            // This event is stamped 18:57:56.10, about 18.3 seconds after the DND event at
            // 18:57:37.78.
            InjectConversationEvent(test, 2);
            // After the closing event, the overriding state must be Available again.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Available);
            // One DND period was opened and closed, so the count is 1.
            Assert.AreEqual(fsAgent1.ShiftStats.ShiftDayTotals.DNDCount, 1);
            // The expected 18 is the whole seconds in the roughly 18.3 second gap between the DND
            // event and the closing event.
            Assert.AreEqual(fsAgent1.ShiftStats.ShiftDayTotals.DNDDuration, 18);
        }

        /// <summary>
        /// Enables wrap-up on fsQueue1 and replays a call that involves two conversation IDs. The
        /// second conversation's first event names the first one in FSCId. The only check is that
        /// the agent ends with the work timer flag set.
        /// </summary>
        [Test]
        public void TestAgnSetWorkTimer()
        {
            mStats.CallTracking.TimeKeepingMedia = fsMedia1;
            // The queue flag is set before any event is injected, so it is already in effect while
            // the call below is processed.
            fsQueue1.IsWrapUpTimeEnabled = true;
            // Several entries have no "ET" property at all. The array also keeps feed order even
            // where T values run backwards, for example an entry stamped 14:43:12.872 comes before
            // one stamped 14:43:12.796.
            string[] str_q478_wti = { "{\"T\":\"2014-11-19T14:40:36.9484406Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:10.276\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\"},\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"6008\"},\"DIds\":[{\"DT\":4,\"Id\":\"6008\",\"CLID\":\"6.6008\"},{\"DT\":5,\"Id\":\"3400\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.41.141\",\"MT\":2,\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:10.276\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\"},\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"6008\"},\"DIds\":[{\"DT\":4,\"Id\":\"6008\",\"CLID\":\"6.6008\"},{\"DT\":5,\"Id\":\"3400\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.41.141\",\"MT\":2,\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:10.276\",\"Cause\":77,\"CLD\":{\"GCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\"},\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"6008\"},\"DIds\":[{\"DT\":4,\"Id\":\"6008\",\"CLID\":\"6.6008\"},{\"DT\":5,\"Id\":\"3400\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.41.141\",\"MT\":2,\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:10.776\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\"},\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"6008\"},\"DIds\":[{\"DT\":4,\"Id\":\"6008\",\"CLID\":\"6.6008\"},{\"DT\":5,\"Id\":\"3400\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.41.141\",\"MT\":2,\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:10.776\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\"},\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"6008\"},\"DIds\":[{\"DT\":4,\"Id\":\"6008\",\"CLID\":\"6.6008\"},{\"DT\":5,\"Id\":\"3400\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.41.141\",\"MT\":2,\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:11.276\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\"},\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"6008\"},\"DIds\":[{\"DT\":4,\"Id\":\"6008\",\"CLID\":\"6.6008\"},{\"DT\":5,\"Id\":\"20000\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.41.141\",\"MT\":2,\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:11.276\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\"},\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"6008\"},\"DIds\":[{\"DT\":4,\"Id\":\"6008\",\"CLID\":\"6.6008\"},{\"DT\":5,\"Id\":\"20000\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.41.141\",\"MT\":2,\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:12.872096Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\"},\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\"}],\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:12.796\",\"Cause\":77,\"CLD\":{\"GCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\"},\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"6008\"},\"DIds\":[{\"DT\":4,\"Id\":\"6008\",\"CLID\":\"6.6008\"},{\"DT\":5,\"Id\":\"20000\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.41.141\",\"MT\":2,\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:12.8930991Z\",\"Cause\":58,\"CLD\":{\"GCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\"},\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:15.016\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"2f5a751c-e625-4411-b0d4-50433ddd3f1d\"},\"CId\":{\"CId\":\"2f5a751c-e625-4411-b0d4-50433ddd3f1d\",\"DId\":\"6008\"},\"DIds\":[{\"DT\":4,\"Id\":\"6008\",\"CLID\":\"6.6008\"},{\"DT\":5,\"Id\":\"2000\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"OIP\":\"\",\"MT\":2,\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:15.096\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"2f5a751c-e625-4411-b0d4-50433ddd3f1d\"},\"CId\":{\"CId\":\"2f5a751c-e625-4411-b0d4-50433ddd3f1d\",\"DId\":\"6008\"},\"DIds\":[{\"DT\":4,\"Id\":\"6008\",\"CLID\":\"6.6008\"},{\"DT\":5,\"Id\":\"2000\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OIP\":\"10.47.41.141\",\"MT\":2,\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:17.376\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"2f5a751c-e625-4411-b0d4-50433ddd3f1d\"},\"CId\":{\"CId\":\"2f5a751c-e625-4411-b0d4-50433ddd3f1d\",\"DId\":\"6008\"},\"DIds\":[{\"DT\":4,\"Id\":\"6008\",\"CLID\":\"6.6008\"},{\"DT\":5,\"Id\":\"2000\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OIP\":\"10.47.41.141\",\"MT\":2,\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:17.7495372Z\",\"ET\":6,\"Cause\":29,\"CLD\":{\"GCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\"},\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:17.396\",\"Cause\":77,\"CLD\":{\"GCId\":\"2f5a751c-e625-4411-b0d4-50433ddd3f1d\"},\"CId\":{\"CId\":\"2f5a751c-e625-4411-b0d4-50433ddd3f1d\",\"DId\":\"6008\"},\"DIds\":[{\"DT\":4,\"Id\":\"6008\",\"CLID\":\"Outbound Call\"},{\"DT\":5,\"Id\":\"2000\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"OIP\":\"10.47.41.141\",\"MT\":2,\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:17.776\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\"},\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"6008\"},\"DIds\":[{\"DT\":4,\"Id\":\"6008\",\"CLID\":\"6.6008\"},{\"DT\":5,\"Id\":\"20000\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.41.141\",\"MT\":2,\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:19.5715444Z\",\"ET\":6,\"Cause\":29,\"CLD\":{\"GCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\"},\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:35.195\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\"},\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"6008\"},\"DIds\":[{\"DT\":4,\"Id\":\"6008\",\"CLID\":\"6.6008\"},{\"DT\":5,\"Id\":\"2000\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OIP\":\"10.47.41.141\",\"MT\":2,\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:35.216\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\"},\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"6008\"},\"DIds\":[{\"DT\":4,\"Id\":\"6008\",\"CLID\":\"6.6008\"},{\"DT\":5,\"Id\":\"20000\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.41.141\",\"MT\":2,\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:35.8051081Z\",\"ET\":1,\"Cause\":47,\"CLD\":{\"GCId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\"},\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3}",
                                "{\"T\":\"2014-11-19T14:43:35.9\",\"ET\":38,\"Cause\":122,\"CId\":{\"CId\":\"61ae6297-a9bb-4e99-97a0-4e16e49c54ea\",\"DId\":\"2000\"},\"SS\":3}"};
            // Every entry is injected in the order it appears, regardless of its timestamp.
            for (int i = 0; i < str_q478_wti.Length; i++)
            {
                InjectConversationEvent(str_q478_wti[i], 2);

            }
            // Only the IsWorkTimer flag is asserted here; the work timer count and duration are
            // covered by TestAgnRemoveWorkTimerShiftStats.
            Assert.IsTrue(fsAgent1.IsWorkTimer);
        }

        /// <summary>
        /// Replays a full call with wrap-up enabled and asserts that the agent is in Worktimer. It
        /// then injects two closing events and checks that the work timer period was counted once,
        /// with a duration of 10.
        /// </summary>
        [Test]
        public void TestAgnRemoveWorkTimerShiftStats()
        {

            mStats.CallTracking.TimeKeepingMedia = fsMedia1;
            fsQueue1.IsWrapUpTimeEnabled = true;
            // The 30 second wrap-up length is longer than the roughly 9.8 seconds the agent spends
            // in Worktimer here, so the expected duration stays below the configured length.
            fsQueue1.WrapUpDuration = TimeSpan.FromSeconds(30);
            // This queue setting, like the two above it, is set before any event is injected.
            fsQueue1.IsClassificationCodeMandatory = false;
            // The array opens with an entry carrying only T, ET and SS, then several events for
            // device 2000. It then follows a call across devices 99999, 1001, 9000 and 2000 that
            // later gains a second conversation ID. In one entry the DId is a long comma-separated
            // string instead of a plain device number.
            string[] str_qFixation = { "{\"T\":\"2015-03-01T20:07:03.9489889Z\",\"ET\":37,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:08.5130941Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:13.1243814Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:36.4768104Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:48.368\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"1001\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"99999\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":5,\"Id\":\"1001\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.24.32\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:48.368\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"1001\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"99999\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":5,\"Id\":\"1001\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.24.32\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:51.0692544Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"1001\"},\"DIds\":[{\"DT\":3,\"Id\":\"1001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:48.368\",\"Cause\":77,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"1001\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"99999\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":5,\"Id\":\"1001\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.24.32\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:51.068\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"1001\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"99999\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":5,\"Id\":\"1001\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.24.32\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:51.068\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"1001\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"99999\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":5,\"Id\":\"1001\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.24.32\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:54.3790128Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"1001\"},\"DIds\":[{\"DT\":3,\"Id\":\"1001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"CD\":1,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:54.368\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"99999\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":5,\"Id\":\"1001\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.24.32\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:54.368\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"99999\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":5,\"Id\":\"1001\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.24.32\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:55.869\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"99999\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":5,\"Id\":\"1001\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.24.32\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:55.9602495Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":13,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:55.9662533Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":13,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:59.3595614Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:59.6387518Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":13,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:59.629\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"continue_on_fail=true,set:hangup_after_bridge=true,set:transfer_ringback=file_string://C:/program files (x86)/Elderix/MiContact Center/Ivr/Media/Songs,bridge:sofia/internal/2000,park:\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"99999\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":5,\"Id\":\"9000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.24.32\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:59.629\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"99999\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":5,\"Id\":\"9000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.24.32\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:59.629\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"99999\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":5,\"Id\":\"9000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"}],\"DS\":7,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.24.32\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:59.629\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"1d436be5-dc21-4d51-b284-01be8a60ecaf\",\"DId\":\"99999\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"Extension 99999\",\"DeviceCallid\":\"1d436be5-dc21-4d51-b284-01be8a60ecaf\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.24.32\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:07:59.768\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"1d436be5-dc21-4d51-b284-01be8a60ecaf\",\"DId\":\"99999\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"Extension 99999\",\"DeviceCallid\":\"1d436be5-dc21-4d51-b284-01be8a60ecaf\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:08:01.927\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"1d436be5-dc21-4d51-b284-01be8a60ecaf\",\"DId\":\"99999\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"Extension 99999\",\"DeviceCallid\":\"1d436be5-dc21-4d51-b284-01be8a60ecaf\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:08:01.948\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"99999\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":5,\"Id\":\"9000\",\"DeviceCallid\":\"1d436be5-dc21-4d51-b284-01be8a60ecaf\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.24.32\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:08:01.948\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"99999\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"1d436be5-dc21-4d51-b284-01be8a60ecaf\"},{\"DT\":16,\"Id\":\"9000\",\"DeviceCallid\":\"1d436be5-dc21-4d51-b284-01be8a60ecaf\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.24.32\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:08:26.308\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"1d436be5-dc21-4d51-b284-01be8a60ecaf\",\"DId\":\"99999\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"Extension 99999\",\"DeviceCallid\":\"1d436be5-dc21-4d51-b284-01be8a60ecaf\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2015-03-01T20:08:26.308Z\",\"ET\":38,\"Cause\":122,\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"2000\"},\"SS\":3}"};
            // The injection runs in array order. The last array entry, stamped 20:08:26.308Z, is
            // the one after which Worktimer is expected.
            for (int i = 0; i < str_qFixation.Length; i++)
            {
                InjectConversationEvent(str_qFixation[i], 2);
            }
            // From here on the asserts put the expected value first, the reverse of the earlier
            // tests.
            Assert.AreEqual(AgentStates.Worktimer, fsAgent1.AgentNow.EventState);
            // Carries the same 20:08:26.308 timestamp as the last array entry and closes the leg
            // on device 9000 of the first conversation.
            InjectConversationEvent("{\"T\":\"2015-03-01T20:08:26.308\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"9000\"},\"DIds\":[{\"DT\":4,\"Id\":\"99999\",\"CLID\":\"99999\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"},{\"DT\":5,\"Id\":\"9000\",\"DeviceCallid\":\"1d436be5-dc21-4d51-b284-01be8a60ecaf\"},{\"DT\":15,\"Id\":\"99999\",\"CLID\":\"\",\"DeviceCallid\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.24.32\",\"MT\":2,\"SS\":3}", 2);
            // Stamped 20:08:36.094Z, which is 9.786 seconds after 20:08:26.308. After this event
            // the agent is expected back in Available.
            InjectConversationEvent("{\"T\":\"2015-03-01T20:08:36.094Z\",\"ET\":38,\"Cause\":123,\"CId\":{\"CId\":\"276722fc-b0b4-47cf-96de-d9d531b35cd7\",\"DId\":\"2000\"},\"SS\":3}", 2);
            Assert.AreEqual(AgentStates.Available, fsAgent1.AgentNow.EventState);
            // A single wrap-up period between the two closing events gives a count of 1.
            Assert.AreEqual(fsAgent1.ShiftStats.ShiftDayTotals.WTCount, 1);
            // The test expects 10 for the 9.786 second gap between entering Worktimer and the
            // final event.
            Assert.AreEqual(10, fsAgent1.ShiftStats.ShiftDayTotals.WTDuration);
        }

        /// <summary>
        /// Injects a login event and then a join, leave and join for group "200", checking presence
        /// after each step. It finishes by checking how long the agent was logged in while not
        /// present in any group.
        /// </summary>
        [Test]
        public void AgnAgentLeaveORJoinAgentGrp()
        {
            mStats.CallTracking.TimeKeepingMedia = fsMedia1;

            // test1 is stamped 15:24:24.56, and test2 follows it 10 milliseconds later.
            string test1 = "{\"T\":\"2014-11-19T15:24:24.5605276Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3}";
                           
            // test2 names the device as "sip:2000" in CId while its DIds entry uses "2000". Both
            // forms have to map to the same agent, or the later asserts on fsAgent1 would fail.
            string test2 = "{\"T\":\"2014-11-19T15:24:24.5705276Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"200\"]}";
                           
            // test3, at 15:25:14.58, is the leave event for group "200".
            string test3 = "{\"T\":\"2014-11-19T15:25:14.5776684Z\",\"ET\":29,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3,\"GRP\":[\"200\"]}";
                            
            // test4, at 15:25:32.20, rejoins the same group about 17.6 seconds after the leave.
            string test4 = "{\"T\":\"2014-11-19T15:25:32.1951318Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":3,\"Id\":\"2000\",\"CLID\":\"\"}],\"SS\":3,\"GRP\":[\"200\"]}";

            //Login Ans
            InjectConversationEvent(test1, 2);
            //Grp Join 
            InjectConversationEvent(test2, 2);
            // The join right after login leaves the agent Available.
            Assert.AreEqual(fsAgent1.AgentNow.EventState, AgentStates.Available);
            //Grp Leave                
            InjectConversationEvent(test3, 2);
            // After the leave, the agent's group list is empty.
            Assert.AreEqual(fsAgent1.PresenceData.GroupListPresentIn.Count, 0);
            //Grp Join
            InjectConversationEvent(test4, 2);
            // The rejoin puts exactly one group back into the list.
            Assert.AreEqual(fsAgent1.PresenceData.GroupListPresentIn.Count, 1);
            // The expected 17 is the whole seconds in the roughly 17.6 second gap between the
            // leave at 15:25:14.58 and the rejoin at 15:25:32.20.
            Assert.AreEqual(fsAgent1.ShiftStats.ShiftDayTotals.LoggedInNotPresentDuration, 17);
        }
        /// <summary>
        /// Logs in and joins a group using SIP-URI device IDs, then sets an MKB code and makes the
        /// agent available again. It pulls the MKB interval record for that period out of the
        /// agent's shift interval data and checks its count and duration. Unlike the other tests,
        /// it does not assign TimeKeepingMedia.
        /// </summary>
        [Test]
        public void AgnEmployeeShiftIntervalTest()
        {
            // test has no DIds array, and test2 carries exactly the same timestamp.
            string test = "{\"T\":\"2016-08-11T15:54:22.3864208Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}";
            string test2 = "{\"T\":\"2016-08-11T15:54:22.3864208Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"b1f9be6f-7f82-4be4-b862-ced4ece7a4f9\"]}";

            //Login Ans
            InjectConversationEvent(test, 2);
            //Grp Join 
            InjectConversationEvent(test2, 2);
            // After login and group join, the agent's overriding state must be Available.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Available);

            //Set Mkb
            MKBCode mkbcode = fsAgent1.DeviceManager.GetMKBCode("0", fsAgent1.MediaServer.FKSite);
            // The MKB event is stamped 15:55:50.17, and the looked-up PKey is inserted into its
            // "MKB" property.
            string test3 = "{\"T\":\"2016-08-11T15:55:50.1734208Z\",\"ET\":24,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"MKB\":\" " + mkbcode.PKey.ToString() + "\"}";
            InjectConversationEvent(test3, 2);

            // The MKB event moves the overriding state to Misc.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Misc);
            // The agent keeps the code whose ID was requested in the lookup above.
            Assert.AreEqual(fsAgent1.MKBCode.ID,"0");

            //Availbale Event
            string test8 = "{\"T\":\"2016-08-11T15:55:55.6964208Z\",\"ET\":25,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}";
            // This event is stamped 15:55:55.70, about 5.5 seconds after the MKB event, and ends
            // the MKB period.
            InjectConversationEvent(test8, 2);
            // Once the MKB period has ended, the overriding state must be Available again.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Available);

            // This value, together with false, picks the interval through GetCreateInterval. The
            // resulting AgentShiftInterval is where the MKB totals are read from.
            DateTime time = new DateTime(2016, 8, 11, 11, 55, 55);

            // TypeUtil.Invoke calls the method named GetCreateMkBInterval on that interval,
            // passing the agent's current MKB code. The returned object is cast explicitly, so any
            // other returned type throws before the asserts run.
            MakeBusyCodeByAgentInterval mkbAgnInterval = (MakeBusyCodeByAgentInterval)TypeUtil.Invoke(
                fsAgent1.ShiftStats.ShiftIntervalData.GetCreateInterval(time, false) as AgentShiftInterval,
                "GetCreateMkBInterval", new object[] { fsAgent1.MKBCode });
            // The single MKB period is recorded once in this interval.
            Assert.AreEqual(mkbAgnInterval.MkBCount, 1);
            // The expected 5 is the whole seconds in the roughly 5.5 second gap between the MKB
            // event and the Available event.
            Assert.AreEqual(mkbAgnInterval.MkBDuration, 5);
        }
    }
}

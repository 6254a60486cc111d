/*
 * Replays one recorded sequence of conversation events twice and checks when the current state of
 * fsAgent1, and of its employee, counts as having started. Each test calls SetupConfigAnsBy2,
 * injects JSON event strings in a fixed order, asserts EventStartedAt partway through, then
 * injects the remaining events. The two tests inject the same strings in the same order. They
 * differ only in the MkbDndStartOnlyAfterCallIsOver flag on the node configuration row for
 * fsMedia1, which the second test sets to true before calling mStats.Load. Without the flag, the
 * expected start is the time of the event carrying an MKB key. With it, the expected start is the
 * time of the last native events for call 11482.
 */
using NUnit.Framework;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// Baseline case: the node flag is not touched after setup, and the agent's start time is
        /// expected to stay at the MKB event even after the call events that follow it.
        /// </summary>
        [Test]
        public void DontResetMakeBusyAfterConversation()
        {
            // Builds the configuration both tests start from, including fsAgent1 and fsMedia1.
            // This test changes nothing after it, so the node flag keeps whatever value setup
            // gives it.
            SetupConfigAnsBy2();
            // The earliest event in UTC: it has no CLD block, its DId is a bare address rather
            // than a sip URI, and it carries no DPkey.
            InjectConversationEvent(
            /*1*/"{\"T\":\"2018-07-11T17:35:53.9660306Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            // Events 2 to 5 all name sip:3025 with DPkey ab86…, the same key that device 3025
            // carries in the native events below. That key ties both event streams to one device.
            // They come in pairs sharing a timestamp: 17:36:18.042Z and then 17:36:26.566Z.
            InjectConversationEvent(
            /*2*/"{\"T\":\"2018-07-11T17:36:18.0420306Z\",\"ET\":25,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}");
            InjectConversationEvent(
            /*3*/"{\"T\":\"2018-07-11T17:36:18.0420306Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}");
            InjectConversationEvent(
            /*4*/"{\"T\":\"2018-07-11T17:36:26.5660306Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}");
            // Event 5 is the first to carry a DIds list (DT 3 for 3025) and a GRP list with one
            // entry.
            InjectConversationEvent(
            /*5*/"{\"T\":\"2018-07-11T17:36:26.5660306Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e1008140-2e7d-43cf-bb16-add9f58b207c\"]}");
            // Event 6 is the only event in the sequence with an MKB key. Its time, 17:36:39.099Z,
            // is what the assertion below expects when read in UTC-4 with the milliseconds
            // dropped: 1:36:39 PM.
            InjectConversationEvent(
            /*6*/"{\"T\":\"2018-07-11T17:36:39.0990306Z\",\"ET\":24,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3,\"MKB\":\"272413cf-c484-4bfe-9bfa-046d28779abc\"}");
            // From here the events are native: IsNative is true, times carry a -04:00 offset, and
            // GCId, CId and FSCId are all 11482. So 13:37:07.41-04:00 is 17:37:07.41Z, about 28
            // seconds after event 6 on the same timeline.
            InjectConversationEvent(
            /*7*/"{\"IsNative\":true,\"T\":\"2018-07-11T13:37:07.4108481-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"11482\"},\"CId\":{\"CId\":\"11482\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"11482\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            // The ET 11 event for device 3025, about 0.1 s after the first ET 4. Its DIds list
            // 3025 with DT 4 and 4006 with DT 5.
            InjectConversationEvent(
            /*8*/"{\"IsNative\":true,\"T\":\"2018-07-11T13:37:07.511191-04:00\",\"ET\":11,\"Cause\":77,\"CLD\":{\"GCId\":\"11482\"},\"CId\":{\"CId\":\"11482\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"11482\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            // A second ET 4 event, this time with DId 3025 and the same three DIds entries as
            // event 7.
            InjectConversationEvent(
            /*9*/"{\"IsNative\":true,\"T\":\"2018-07-11T13:37:07.9138893-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"11482\"},\"CId\":{\"CId\":\"11482\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"11482\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            // ET 6 for device 4006, whose DIds now list 4006 with DT 9. About 0.1 s later the same
            // event type follows for DId 3025.
            InjectConversationEvent(
             "{\"IsNative\":true,\"T\":\"2018-07-11T13:37:10.6261113-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"11482\"},\"CId\":{\"CId\":\"11482\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"11482\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            InjectConversationEvent(
            /*11*/"{\"IsNative\":true,\"T\":\"2018-07-11T13:37:10.7263032-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"11482\"},\"CId\":{\"CId\":\"11482\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"11482\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            // Two ET 1, Cause 105 events at 13:37:39.5495-04:00 (17:37:39Z). The first has DId
            // 4006 and lists 3025 with DT 2. Event 12 has DId 3025 and lists 3025 under both DT 5
            // and DT 2. Event 10 shares this timestamp but is injected only after the assertions.
            InjectConversationEvent(
             "{\"IsNative\":true,\"T\":\"2018-07-11T13:37:39.5495425-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"11482\"},\"CId\":{\"CId\":\"11482\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"11482\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            InjectConversationEvent(
            /*12*/"{\"IsNative\":true,\"T\":\"2018-07-11T13:37:39.5495425-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"11482\"},\"CId\":{\"CId\":\"11482\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"11482\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            // 17:36:39Z shown in UTC-4 is 1:36:39 PM, the MKB event's time. The ET 1 events just
            // injected are stamped 1:37:39 PM locally, but without the flag the start time is
            // expected to remain that of event 6.
            string s = "1:36:39 PM";
            // ToLongTimeString formats in the local time zone with the current culture. The
            // expected string therefore matches only where local time is UTC-4 and long times are
            // written as h:mm:ss followed by AM or PM.
            Assert.IsTrue(fsAgent1.AgentNow.EventStartedAt.ToLongTimeString() == s);
            // The employee behind fsAgent1 must report the same start as the agent, so the two
            // states are checked separately.
            Assert.IsTrue(fsAgent1.Employee.EmployeeNow.EventStartedAt.ToLongTimeString() == s);
            // Event 10 is device 4006's own ET 1 event, listing 4006 with DT 2. Injecting it after
            // the assertions means the check above sees the state before 4006's side of the call
            // is reported.
            InjectConversationEvent(
            /*10*/"{\"IsNative\":true,\"T\":\"2018-07-11T13:37:39.5495425-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"11482\"},\"CId\":{\"CId\":\"11482\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"11482\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            // Events 13 to 15 return to the sip:3025 stream in UTC. All three share 17:38:01.8655Z
            // and differ only in ET (25, 27, 30).
            InjectConversationEvent(
            /*13*/"{\"T\":\"2018-07-11T17:38:01.8655425Z\",\"ET\":25,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}");
            InjectConversationEvent(
            /*14*/"{\"T\":\"2018-07-11T17:38:01.8655425Z\",\"ET\":27,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}");
            InjectConversationEvent(
            /*15*/"{\"T\":\"2018-07-11T17:38:01.8655425Z\",\"ET\":30,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}");
            // The final event, ET 23 as in event 3, with no DIds. No assertion follows, so after
            // the checkpoint the test only requires that these injections do not throw.
            InjectConversationEvent(
            /*16*/"{\"T\":\"2018-07-11T17:38:15.4015425Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}");
        }

        /// <summary>
        /// Same events and the same checkpoint as the test above, but with the node flag set to
        /// true first. The expected start time moves from the MKB event to the native ET 1 events.
        /// </summary>
        [Test]
        public void ResetMakeBusyAfterConversation()
        {
            // Must run before the row lookup, since the node row for fsMedia1 is expected to exist
            // once setup has finished.
            SetupConfigAnsBy2();
            // A typed-DataSet FindBy method returns null when no row has that key. If setup did
            // not create a node row for fsMedia1.PKey, the next line throws
            // NullReferenceException. The dataset is reached through a static path, so the change
            // is seen by every reader of this table, not just this test.
            var row = jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(fsMedia1.PKey);
            // This one flag is the only configuration value the two tests set differently.
            row.MkbDndStartOnlyAfterCallIsOver = true;
            // AcceptChanges makes the new value the row's committed value and leaves the row
            // Unchanged. Reads of the flag return true either way, but code that looks for pending
            // row changes will not see this edit.
            row.AcceptChanges();
            // Load runs after the flag is set and committed. The first test never calls it after
            // setup, and this call plus the flag change are the only steps that differ before the
            // events are injected.
            mStats.Load();
            // From here the strings match the first test's event for event, so any difference in
            // the assertion comes from the flag alone.
            InjectConversationEvent(
            /*1*/"{\"T\":\"2018-07-11T17:35:53.9660306Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            InjectConversationEvent(
            /*2*/"{\"T\":\"2018-07-11T17:36:18.0420306Z\",\"ET\":25,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}");
            InjectConversationEvent(
            /*3*/"{\"T\":\"2018-07-11T17:36:18.0420306Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}");
            InjectConversationEvent(
            /*4*/"{\"T\":\"2018-07-11T17:36:26.5660306Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}");
            InjectConversationEvent(
            /*5*/"{\"T\":\"2018-07-11T17:36:26.5660306Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e1008140-2e7d-43cf-bb16-add9f58b207c\"]}");
            // The MKB event again, at 17:36:39.099Z. With the flag set, its time is no longer
            // expected as the start of the agent's current state.
            InjectConversationEvent(
            /*6*/"{\"T\":\"2018-07-11T17:36:39.0990306Z\",\"ET\":24,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3,\"MKB\":\"272413cf-c484-4bfe-9bfa-046d28779abc\"}");
            InjectConversationEvent(
            /*7*/"{\"IsNative\":true,\"T\":\"2018-07-11T13:37:07.4108481-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"11482\"},\"CId\":{\"CId\":\"11482\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"11482\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            InjectConversationEvent(
            /*8*/"{\"IsNative\":true,\"T\":\"2018-07-11T13:37:07.511191-04:00\",\"ET\":11,\"Cause\":77,\"CLD\":{\"GCId\":\"11482\"},\"CId\":{\"CId\":\"11482\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"11482\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            InjectConversationEvent(
            /*9*/"{\"IsNative\":true,\"T\":\"2018-07-11T13:37:07.9138893-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"11482\"},\"CId\":{\"CId\":\"11482\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"11482\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            InjectConversationEvent(
             "{\"IsNative\":true,\"T\":\"2018-07-11T13:37:10.6261113-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"11482\"},\"CId\":{\"CId\":\"11482\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"11482\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            InjectConversationEvent(
            /*11*/"{\"IsNative\":true,\"T\":\"2018-07-11T13:37:10.7263032-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"11482\"},\"CId\":{\"CId\":\"11482\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"11482\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            InjectConversationEvent(
             "{\"IsNative\":true,\"T\":\"2018-07-11T13:37:39.5495425-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"11482\"},\"CId\":{\"CId\":\"11482\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"11482\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            InjectConversationEvent(
            /*12*/"{\"IsNative\":true,\"T\":\"2018-07-11T13:37:39.5495425-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"11482\"},\"CId\":{\"CId\":\"11482\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"11482\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            // 17:37:39.5495Z, the time of the ET 1, Cause 105 events just injected, shown in UTC-4
            // with the fraction dropped is 1:37:39 PM. That is about 60.45 s after the MKB event,
            // which the first test expects at 1:36:39 PM.
            string s = "1:37:39 PM";
            // As in the first test, this comparison depends on the local zone being UTC-4 and on a
            // culture that prints long times with an AM/PM marker.
            Assert.IsTrue(fsAgent1.AgentNow.EventStartedAt.ToLongTimeString() == s);
            // The employee's start time must move the same way as the agent's, so the flag is
            // checked to affect both records.
            Assert.IsTrue(fsAgent1.Employee.EmployeeNow.EventStartedAt.ToLongTimeString() == s);
            // Event 10 again comes after the checkpoint, so the expected 1:37:39 PM is reached
            // before device 4006's own ET 1 event is injected.
            InjectConversationEvent(
            /*10*/"{\"IsNative\":true,\"T\":\"2018-07-11T13:37:39.5495425-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"11482\"},\"CId\":{\"CId\":\"11482\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"11482\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            // Events 13 to 15 share one UTC timestamp and, as in the first test, have no assertion
            // after them.
            InjectConversationEvent(
            /*13*/"{\"T\":\"2018-07-11T17:38:01.8655425Z\",\"ET\":25,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}");
            InjectConversationEvent(
            /*14*/"{\"T\":\"2018-07-11T17:38:01.8655425Z\",\"ET\":27,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}");
            InjectConversationEvent(
            /*15*/"{\"T\":\"2018-07-11T17:38:01.8655425Z\",\"ET\":30,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}");
            // Last event of the replay, identical to the first test's event 16. The test ends once
            // it is injected without an exception.
            InjectConversationEvent(
            /*16*/"{\"T\":\"2018-07-11T17:38:15.4015425Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}");
        }

    }
}

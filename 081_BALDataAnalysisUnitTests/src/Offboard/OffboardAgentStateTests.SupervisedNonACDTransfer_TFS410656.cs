/*
 * Replays a recorded series of JSON conversation events to check how agent states and inbox items
 * follow an outside call that arrives on endpoint 8000, reaches fsAgent1, and ends up talking on
 * fsAgent2 after fsAgent1 places a second call to fsAgent2 and the legs are bridged. Setup
 * registers node 2, both agents and the endpoint. InjectConversationEvent then feeds the events in
 * written order. The shared state those calls build is read back at checkpoints through inbox item
 * counts, GetOverridingState, Helper.AssertInboxItem and IsAllCallsFinished. Every checkpoint
 * depends on all earlier events, so inserting, dropping or reordering one can change each later
 * expectation.
 */
using System;
using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// The test has four phases, each closed by a checkpoint: the incoming call rings and is
        /// answered on fsAgent1; fsAgent1 calls fsAgent2 while the first item sits on hold;
        /// fsAgent2 answers; the legs are bridged and released. A final block checks that both
        /// agents are idle and that IsAllCallsFinished returns true.
        /// </summary>
        [Test]
        public void SupervisedNonACDTransfer_TFS410656()
        {
            // Every InjectConversationEvent call below passes 2 as its second argument, which is
            // the node number registered here. The address given here is the same value as the
            // HostIP field in the call events.
            UseNodeAs(2, "10.47.26.24", "", 0, 0);

            // The agent fields are passed by ref, so SetCurrentAgentAs can assign new objects to
            // them. Extension 4005 is the device that later events name with DPkey c726fd09-…, and
            // the assertions identify fsAgent1 by its Name and ID.
            SetCurrentAgentAs(ref fsAgent1, "4005", "4005", "Sergei", "Bobrokvski");
            // Extension 4007 is tied to DPkey 66ae9acc-… in the events. fsAgent2 stays Available
            // until the second call rings it.
            SetCurrentAgentAs(ref fsAgent2, "4007", "4007", "Dana", "Kessler");

            // Every ET 36 event in this test names 8000 as its CId.DId, with DPkey 5f736078-…. So
            // do the incoming call's first legs, where 8000 also appears as the DT 5 entry.
            AddSIPEndpoint(2, "8000", "Main");

            // Both values match the DT 4 entry of the incoming call's events: this string is its
            // CLID, and the number below is its Id. The assertions use the pair to show that an
            // item carries the outside caller, first on fsAgent1 and at the end on fsAgent2.
            String TransferringCallCLID = "IVR Team 3 5xxx";
            // This is the same number that the PFANI, ANI and PhoneNumber CallDetail elements
            // carry further down.
            String TransferringCallANI = "5550142";

            // The first four events have empty call ids and empty GCId values. Each names one
            // agent's device as a sip: URI together with that device's DPkey. Later call events
            // refer to the same DPkey values, which link their legs to these devices.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:17:34.0482646Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4007@10.47.32.159\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // This ET 28 event lists 4007 as a DT 3 entry. Its GRP list of three ids is identical
            // to the one in the matching 4005 event below.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:17:34.0482646Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4007@10.47.32.159\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"b70efa5d-9706-477c-a776-61d4b4d07b94\",\"c0198bcb-c090-41b7-b438-a745623a1778\",\"17194b98-ffb8-4fb2-aa31-ba7a1971f749\"]}", 2);
            // Same pair of events as for 4007, here for 4005 with DPkey c726fd09-…, all at one
            // shared T.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:17:50.3872646Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4005@10.47.32.159\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-11T21:17:50.3872646Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4005@10.47.32.159\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},\"DIds\":[{\"DT\":3,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"b70efa5d-9706-477c-a776-61d4b4d07b94\",\"c0198bcb-c090-41b7-b438-a745623a1778\",\"17194b98-ffb8-4fb2-aa31-ba7a1971f749\"]}", 2);

            // The incoming call begins here. Its GCId and CId.CId are both b60d45d5-…, and that id
            // stays the call's global id until the end. DT 4 holds the outside caller, DT 5 holds
            // endpoint 8000 with the call id as DeviceCallid, and DT 15 repeats the caller number.
            InjectConversationEvent(
                "{\"T\":\"2018-02-14T15:27:40.121\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":4,\"Id\":\"5550142\",\"CLID\":\"IVR Team 3 5xxx\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},{\"DT\":15,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // Same leg and entries as before, with ET 10 and DS 3. The DT 15 entry now also
            // carries the call id as its DeviceCallid.
            InjectConversationEvent(
                "{\"T\":\"2018-02-14T15:27:40.121\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":4,\"Id\":\"5550142\",\"CLID\":\"IVR Team 3 5xxx\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},{\"DT\":15,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // This event has no ET key, unlike the events around it. It adds an empty
            // ConferenceID, a key that appears on only one other event in this test.
            InjectConversationEvent(
                "{\"T\":\"2018-02-14T15:27:40.121\",\"Cause\":77,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":4,\"Id\":\"5550142\",\"CLID\":\"IVR Team 3 5xxx\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},{\"DT\":15,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // Identical to the ET 10 event above except for T, so the same leg is reported twice.
            InjectConversationEvent(
                "{\"T\":\"2018-02-14T15:27:40.281\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":4,\"Id\":\"5550142\",\"CLID\":\"IVR Team 3 5xxx\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},{\"DT\":15,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);
            // The 8000 leg reaches ET 6, Cause 77 and DS 16. The leg to fsAgent1 later repeats
            // this same ET 21, ET 10, ET 6 progression.
            InjectConversationEvent(
                "{\"T\":\"2018-02-14T15:27:40.281\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":4,\"Id\":\"5550142\",\"CLID\":\"IVR Team 3 5xxx\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},{\"DT\":15,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}",
                2);

            // An ET 42 event for call b60d45d5-… on device 8000. An ET 43 event with the same call
            // and device follows after the first checkpoint.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:40.532Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);

            // The ten ET 36 events from here on each carry one MI entry of CTSt CallDetail whose
            // CT is a single-element XML fragment. In the C# literal, \\\" becomes backslash-quote
            // in the JSON text, and JSON decodes that to a plain quote, so CT begins <?xml
            // version="1.0". Changing the number of backslashes would break the JSON. This
            // element's value equals the GCId.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:40.3506693Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>b60d45d5-d90d-450b-863c-3447ade66d7b</GlobalCallId>\"}],\"SS\":3}", 2);
            // PFANI, ANI and PhoneNumber all carry TransferringCallANI.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:40.3506693Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>5550142</PFANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:40.3506693Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>5550142</ANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:40.3516679Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>5550142</PhoneNumber>\"}],\"SS\":3}", 2);
            // PFDNIS and DNIS both carry 8000, the registered endpoint.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:40.3526691Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>8000</PFDNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:40.3536692Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>8000</DNIS>\"}],\"SS\":3}", 2);
            // TicketId repeats the call's global id, like GlobalCallId above.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:40.3536692Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>b60d45d5-d90d-450b-863c-3447ade66d7b</TicketId>\"}],\"SS\":3}", 2);
            // PFCALLERNAME and CallerName both carry TransferringCallCLID.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:40.3546693Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>IVR Team 3 5xxx</PFCALLERNAME>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:40.3546693Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>IVR Team 3 5xxx</CallerName>\"}],\"SS\":3}", 2);
            // PreviewUrl is the last CallDetail element sent for this call before it is offered to
            // fsAgent1.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:40.3546693Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PreviewUrl>Accueil</PreviewUrl>\"}],\"SS\":3}", 2);

            // A new leg d10557c3-… starts under the same GCId b60d45d5-…. Its DT 5 and DT 9
            // entries name 4005 with fsAgent1's DPkey, CD is 2, and the DT 4 caller entry now
            // carries the global id as DeviceCallid. Together with the native event below, this
            // leg makes fsAgent1 ring at the checkpoint.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:40.781\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"DId\":\"5550142\"},\"DIds\":[{\"DT\":4,\"Id\":\"5550142\",\"CLID\":\"IVR Team 3 5xxx\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":15,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);
            // The same leg moves to ET 10 and DS 3. The CLID text on the 4005 entries changes
            // between these two events, but no assertion compares against it.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:41.061\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"DId\":\"5550142\"},\"DIds\":[{\"DT\":4,\"Id\":\"5550142\",\"CLID\":\"IVR Team 3 5xxx\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Mario Lemieux\",\"DeviceCallid\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":15,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Mario Lemieux\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);

            // IsNative events use a short numeric id in GCId, CId and FSCId instead of a GUID.
            // They still name 4005 by fsAgent1's DPkey, with the caller number as DT 4. Id 20711
            // appears on every native event for 4005, and 20712 on every native event for 4007.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-14T10:27:40.892676-05:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"20711\"},\"CId\":{\"CId\":\"20711\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},\"DIds\":[{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":3,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":4,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"20711\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // First checkpoint: only fsAgent1 holds an item. fsAgent2, whose device has not yet
            // appeared on a call, holds none.
            Assert.AreEqual(fsAgent1.Inbox.Items.Count, 1);
            Assert.AreEqual(fsAgent2.Inbox.Items.Count, 0);
            // At this point the agent state is AlertingInternal while the item itself, checked
            // below, is Ringing. Agent state and item state are separate values, and each
            // checkpoint asserts both.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.AlertingInternal);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Available);
            // The ringing item belongs to fsAgent1 by Name and ID, and its caller fields are
            // TransferringCallCLID and TransferringCallANI. These come from the DT 4 entry, not
            // from endpoint 8000 or the CLID text on the 4005 entries. The trailing Guid.Empty, 0,
            // false and two empty strings are identical in every AssertInboxItem call in this
            // test.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.Ringing, fsAgent1.Name, fsAgent1.ID, TransferringCallCLID, TransferringCallANI, Guid.Empty, 0, false, "", "");

            // This is the ET 43 counterpart to the ET 42 event injected before the CallDetail
            // batch.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:41.141676Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);

            // The fsAgent1 leg reaches ET 6, Cause 77 and DS 16, the same values the 8000 leg
            // reached earlier. The next checkpoint shows this as fsAgent1 answering.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:47.441\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"DId\":\"5550142\"},\"DIds\":[{\"DT\":4,\"Id\":\"5550142\",\"CLID\":\"IVR Team 3 5xxx\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Mario Lemieux\",\"DeviceCallid\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":15,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Mario Lemieux\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);

            // The answered call is still a single item on fsAgent1.
            Assert.AreEqual(fsAgent1.Inbox.Items.Count, 1);
            Assert.AreEqual(fsAgent2.Inbox.Items.Count, 0);
            // An answered incoming call gives agent state Busy with item state Talking. Later,
            // while fsAgent1 has its own outgoing call, the agent state is Talking instead.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Busy);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Available);
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.Talking, fsAgent1.Name, fsAgent1.ID, TransferringCallCLID, TransferringCallANI, Guid.Empty, 0, false, "", "");

            // An ET 46 event whose BridgeAId is the global call b60d45d5-… and whose BridgeBId is
            // fsAgent1's leg d10557c3-…. Each ET 46 in this test has a later ET 47 with the same
            // BridgeAId and BridgeBId, so the three bridges can be traced by these ids.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:47.461\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},\"DIds\":[{\"DT\":4,\"Id\":\"5550142\",\"CLID\":\"IVR Team 3 5xxx\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Mario Lemieux\",\"DeviceCallid\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":15,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"IVR Team 3 5xxx\",\"DeviceCallid\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"BridgeBId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);
            // The native call 20711 reaches ET 6, with 4005 now listed first as DT 9.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-14T10:27:47.5797636-05:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"20711\"},\"CId\":{\"CId\":\"20711\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},\"DIds\":[{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":4,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"20711\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // The TransferringState updates are keyed by GCId. This one, TransferWaiting, is filed
            // under fsAgent1's leg d10557c3-… rather than under the incoming call.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:57.4138902Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\"},\"CId\":{\"CId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferWaiting</TransferringState>\"}],\"SS\":3}", 2);
            // The ET 47 that pairs with the ET 46 above. The DT 5 and DT 9 entries now have empty
            // Ids, and DS is 14.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:57.561\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"DId\":\"\"},\"DIds\":[{\"DT\":4,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":5,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\"},{\"DT\":15,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\"}],\"DS\":14,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"BridgeBId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);
            // An ET 8 event on the global call that names 4005 directly as the DId, with DS 6.
            // From the next checkpoint on, fsAgent1's first item is OnHold.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:57.561\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},\"DIds\":[{\"DT\":4,\"Id\":\"5550142\",\"CLID\":\"IVR Team 3 5xxx\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Mario Lemieux\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":15,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Mario Lemieux\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}],\"DS\":6,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);
            // The second call has its own GCId and CId, e4707033-…. DT 4 is 4005 with DeviceCallid
            // d10557c3-…, which links it to fsAgent1's existing leg, and DT 5 and DT 9 are 4007
            // with fsAgent2's DPkey. CD is 2, as on the first leg to fsAgent1.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:57.741\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\"},\"CId\":{\"CId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},\"DIds\":[{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"Sergei Bobrovsky\",\"DeviceCallid\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":15,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":9,\"Id\":\"4007\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);
            // The second call moves to ET 10 and DS 3, following the same steps the first leg to
            // fsAgent1 went through.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:57.821\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\"},\"CId\":{\"CId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},\"DIds\":[{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"Sergei Bobrovsky\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"Steve Larmer\",\"DeviceCallid\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":15,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":9,\"Id\":\"4007\",\"CLID\":\"Steve Larmer\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);

            // Worked count: fsAgent1 now holds 2 items, the held incoming call at index 0 and the
            // outgoing call at index 1, while fsAgent2 holds the single ringing end of the same
            // call. The index order is what the AssertInboxItem calls below rely on.
            Assert.AreEqual(fsAgent1.Inbox.Items.Count, 2);
            Assert.AreEqual(fsAgent2.Inbox.Items.Count, 1);
            // fsAgent1 is Talking even though neither of its items is in the Talking state: one is
            // OnHold and the other is OutRingout.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Talking);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.AlertingInternal);
            // The held item still shows the outside caller's CLID and number.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.OnHold, fsAgent1.Name, fsAgent1.ID, TransferringCallCLID, TransferringCallANI, Guid.Empty, 0, false, "", "");
            // For the outgoing item, the Name and ID in the owner position are fsAgent2's, and the
            // caller fields are fsAgent1's Name and ID rather than TransferringCallCLID and
            // TransferringCallANI. The CLID text in the events is not used here either.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[1], InboxItemState.OutRingout, fsAgent2.Name, fsAgent2.ID, fsAgent1.Name, fsAgent1.ID, Guid.Empty, 0, false, "", "");
            // fsAgent2's ringing item shows fsAgent2 as owner and fsAgent1 as the caller.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Ringing, fsAgent2.Name, fsAgent2.ID, fsAgent1.Name, fsAgent1.ID, Guid.Empty, 0, false, "", "");

            // TransferRinging is filed under the second call's GCId e4707033-….
            InjectConversationEvent("{\"T\":\"2018-02-14T15:27:57.9148971Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\"},\"CId\":{\"CId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferRinging</TransferringState>\"}],\"SS\":3}", 2);
            // Native call 20712 starts on 4007, with fsAgent1's 4005 as DT 4.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-14T10:27:57.8638975-05:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"20712\"},\"CId\":{\"CId\":\"20712\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"DIds\":[{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":3,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}],\"FSCId\":\"20712\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // The second call reaches ET 6, Cause 77 and DS 16, which the next checkpoint shows as
            // fsAgent2 answering.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:02.101\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\"},\"CId\":{\"CId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},\"DIds\":[{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"Sergei Bobrovsky\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"Steve Larmer\",\"DeviceCallid\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":15,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":9,\"Id\":\"4007\",\"CLID\":\"Steve Larmer\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);

            // The item counts are unchanged from the previous checkpoint: answering changes
            // states, not the number of items.
            Assert.AreEqual(fsAgent1.Inbox.Items.Count, 2);
            Assert.AreEqual(fsAgent2.Inbox.Items.Count, 1);
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Talking);
            // fsAgent2 now pairs Busy with a Talking item, the same pairing fsAgent1 had after
            // answering the incoming call.
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Busy);
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[0], InboxItemState.OnHold, fsAgent1.Name, fsAgent1.ID, TransferringCallCLID, TransferringCallANI, Guid.Empty, 0, false, "", "");
            // fsAgent1's outgoing item is still OutRingout after fsAgent2 has answered.
            Helper.AssertInboxItem(fsAgent1.Inbox.Items[1], InboxItemState.OutRingout, fsAgent2.Name, fsAgent2.ID, fsAgent1.Name, fsAgent1.ID, Guid.Empty, 0, false, "", "");
            // fsAgent2's item still names fsAgent1 as the caller; it changes to the outside caller
            // only after the bridge further down.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Talking, fsAgent2.Name, fsAgent2.ID, fsAgent1.Name, fsAgent1.ID, Guid.Empty, 0, false, "", "");

            // TransferAnswered arrives twice for e4707033-…, differing only in T.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:02.1759535Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\"},\"CId\":{\"CId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:02.1769539Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\"},\"CId\":{\"CId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);
            // The second bridge has BridgeAId d10557c3-… (fsAgent1's leg) and BridgeBId e4707033-…
            // (the second call). Its GCId is d10557c3-…, not the global call, and its DT 15 entry
            // is the caller number. DS is 9 and CD is 2.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:02.221\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\"},\"CId\":{\"CId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"DIds\":[{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"Sergei Bobrovsky\",\"DeviceCallid\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"Steve Larmer\",\"DeviceCallid\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":15,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4007\",\"CLID\":\"Steve Larmer\",\"DeviceCallid\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"BridgeBId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);
            // The native event 20712 reaches ET 6.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-14T10:28:02.2439538-05:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"20712\"},\"CId\":{\"CId\":\"20712\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"DIds\":[{\"DT\":9,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}],\"FSCId\":\"20712\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Two more TransferAnswered updates, this time under d10557c3-….
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:03.682973Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\"},\"CId\":{\"CId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:15.7191307Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\"},\"CId\":{\"CId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);
            // Closes the second bridge with ET 47 and DS 5, using the same bridge ids as the ET 46
            // above.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:15.74\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\"},\"CId\":{\"CId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"DIds\":[{\"DT\":4,\"Id\":\"4005\",\"CLID\":\"Sergei Bobrovsky\",\"DeviceCallid\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"Steve Larmer\",\"DeviceCallid\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":15,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4007\",\"CLID\":\"Steve Larmer\",\"DeviceCallid\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"d10557c3-7adb-4248-b8ec-d645a72e437c\",\"BridgeBId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);

            // Both native ET 1 events for 20711 carry Cause 105. The first has the caller number
            // as its DT 2 entry and the second has 4005. After these, the native call for
            // fsAgent1's device is not referenced again.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-14T10:28:15.8891324-05:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"20711\"},\"CId\":{\"CId\":\"20711\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},\"DIds\":[{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":2,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"20711\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-14T10:28:15.9911342-05:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"20711\"},\"CId\":{\"CId\":\"20711\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},\"DIds\":[{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":2,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}],\"FSCId\":\"20711\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // The third bridge has BridgeAId b60d45d5-… (the global call) and BridgeBId e4707033-…
            // (fsAgent2's call). Its DT 4 entry again carries TransferringCallCLID and the caller
            // number, and it is the only event with SPNE set. After this event and the three
            // below, fsAgent2's item shows the outside caller.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:16.28\",\"ET\":46,\"Cause\":116,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"DIds\":[{\"DT\":4,\"Id\":\"5550142\",\"CLID\":\"IVR Team 3 5xxx\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"Mario Lemieux\",\"DeviceCallid\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":15,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":9,\"Id\":\"4007\",\"CLID\":\"Mario Lemieux\",\"DeviceCallid\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"BridgeBId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\",\"SPNE\":true}", 2);

            // An ET 15 event on the global call naming fsAgent1's 4005 as DT 16.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:18.035Z\",\"ET\":15,\"Cause\":116,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},\"DIds\":[{\"DT\":16,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            // An ET 9 event with Cause 1 on e4707033-…, addressed to 4007 as a sip: URI. Its DT 8
            // entry is the caller number with the global call id in both CLID and DeviceCallid.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:18.035Z\",\"ET\":9,\"Cause\":1,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DId\":\"sip:4007@10.47.32.159\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"DIds\":[{\"DT\":8,\"Id\":\"5550142\",\"CLID\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":3,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            // Non-native events normally leave FSCId empty. This ET 1 event and the one on the
            // global call below are the only exceptions, and each sets FSCId to its own GCId. This
            // one releases e4707033-… toward fsAgent1's device.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:18.035Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\"},\"CId\":{\"CId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DId\":\"sip:4005@10.47.32.159\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},\"FSCId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"SS\":3}", 2);

            // Worked count after the bridge: fsAgent1 drops from 2 items to 0 and fsAgent2 keeps
            // exactly 1. So the held and outgoing items on fsAgent1 are removed, and fsAgent2 gets
            // no second item.
            Assert.AreEqual(fsAgent1.Inbox.Items.Count, 0);
            Assert.AreEqual(fsAgent2.Inbox.Items.Count, 1);
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Available);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Busy);
            // fsAgent2's remaining item now carries TransferringCallCLID and TransferringCallANI
            // instead of fsAgent1's Name and ID. Only the caller fields of this item changed
            // between the two checkpoints; it is still owned by fsAgent2 and still Talking.
            Helper.AssertInboxItem(fsAgent2.Inbox.Items[0], InboxItemState.Talking, fsAgent2.Name, fsAgent2.ID, TransferringCallCLID, TransferringCallANI, Guid.Empty, 0, false, "", "");

            // TransferringState returns to Unknown on both the global call and e4707033-…. These
            // updates come after a checkpoint, so they do not affect what was asserted there.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:17.9781609Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:17.9781609Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\"},\"CId\":{\"CId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);

            // Closes the third bridge with ET 47 and DS 5, using the same bridge ids as its ET 46.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:41.38\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"DIds\":[{\"DT\":4,\"Id\":\"5550142\",\"CLID\":\"Sergei Bobrovsky\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"Mario Lemieux\",\"DeviceCallid\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":15,\"Id\":\"5550142\",\"CLID\":\"\",\"DeviceCallid\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},{\"DT\":9,\"Id\":\"4007\",\"CLID\":\"Mario Lemieux\",\"DeviceCallid\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"BridgeBId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);
            // An ET 15 event with Cause 127 naming 4007 as both DT 16 and DT 17.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:41.63Z\",\"ET\":15,\"Cause\":127,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"DIds\":[{\"DT\":16,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":17,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            // Releases the global call b60d45d5-… at 4007, with FSCId equal to the GCId like the
            // earlier ET 1 release.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:41.63Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"sip:4007@10.47.32.159\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"FSCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"SS\":3}", 2);
            // A second pair of Unknown updates for the two call ids, with T values later than the
            // first pair.
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:41.5291145Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\"},\"CId\":{\"CId\":\"e4707033-72de-4f11-8a56-8a8ad0fb25b2\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-14T15:28:41.5291145Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\"},\"CId\":{\"CId\":\"b60d45d5-d90d-450b-863c-3447ade66d7b\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);

            // The native call 20712 ends with the same two ET 1, Cause 105 events as 20711: the
            // first names 4005 as DT 2, the second names 4007.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-14T10:28:41.5171146-05:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"20712\"},\"CId\":{\"CId\":\"20712\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"DIds\":[{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":2,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}],\"FSCId\":\"20712\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-14T10:28:41.5171146-05:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"20712\"},\"CId\":{\"CId\":\"20712\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"DIds\":[{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":2,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}],\"FSCId\":\"20712\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // After all releases, both agents have no items and are Available.
            Assert.AreEqual(fsAgent1.Inbox.Items.Count, 0);
            Assert.AreEqual(fsAgent2.Inbox.Items.Count, 0);
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Available);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Available);

            // IsAllCallsFinished must report true once both GUID calls and both native calls have
            // been released.
            Assert.AreEqual(true, IsAllCallsFinished());
        }
    }
}

/*
 * Replays a fixed, ordered list of JSON conversation events through InjectConversationEvent and
 * checks, at five checkpoints, the overriding state and inbox count of two agents. The setup calls
 * must run before any event: they register node 2, two agents, two queues, SIP endpoint 668 and
 * the media server's PBX type, and every event afterwards is injected for node 2. The events
 * follow one call that arrives on 668, moves through queue 520 to device 202, and then a second
 * leg from 202 back through 520 that reaches device 200. Each checkpoint sees the state left by
 * every event injected so far, so adding, dropping or reordering events changes what the later
 * asserts see. The agents, queues and media server are members set up outside this method, not
 * locals.
 */
using System;
using System.Linq;
using NUnit.Framework;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.SIP;

 
namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SIPCallScenarioUnitTest:OffboardTesterBase
    {
        /// <summary>
        /// NUnit runs this with no input, and it passes only if all twenty assertions hold in the
        /// order written; NUnit stops at the first one that fails, so the later checkpoints are not
        /// reached.
        /// </summary>
        [Test]
        public void InterFlowToA2ThenConslutTransferToQ1()
        {
            // The 2 here is the same node number that every InjectConversationEvent call below
            // passes as its second argument, so keep the two in step. The address string also
            // appears inside the events as the OIP value and in their sip: DId values.
            this.UseNodeAs(2, "10.46.56.38");

            // The third argument, 200, is the Id that the events carry in DIds entries and in
            // sip:200 DId values, always paired with DevicePkey 96f2270d; the asserts later read
            // fsAgent1's state for that side of the scenario.
            UseAgentAs(fsAgent1, "9200", "200");
            // The id 202 is used the same way for fsAgent2: the events pair it with DevicePkey
            // f56677ad throughout, both on its own events and on the call legs that reach it.
            UseAgentAs(fsAgent2, "9202", "202");

            // Both arguments are 520. The events use that id as DId and DIds Id together with
            // DevicePkey 865a9912, and the Redirect call detail later names 520 too.
            UseQueueAs(fsQueue1, "520", "520");
            UseQueueAs(fsQueue2, "522", "522");
             

            // The 668 id is the DId on which the first call arrives, paired with DevicePkey
            // ec7329ca, and the DNIS and PFDNIS call details carry it. The PBX type set next is
            // fixed before any event is injected.
            this.AddSIPEndpoint(2, "668", "Main");
            (this.fsMedia1 as MediaServer).PBXType = PbxType.Avaya;
            
            // Events for device 200 with empty CId and CLD GCId are tied to no call; this one is
            // ET 22 with Cause 120 and has no DIds list.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:12.8398758Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"FSCId\":\"\",\"SS\":3}", 2);

            // ET 28 repeats the 200 DId, adds one DT 3 DIds entry, and lists two ids in GRP. The
            // first GRP id, 705cd5f0, also appears in the matching 202 event, while the second
            // appears only here.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:12.8398758Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"705cd5f0-a5d0-4f32-928a-530bc84884a9\",\"f5182146-d48d-402d-a9fe-53aafd62ed13\"]}", 2);
 
            // ET 37 with Cause 80 carries only the node's address as DId and no DIds, so it names
            // neither agent device nor a call id.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:13.0908371Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.46.56.38\"},\"SS\":3}", 2);

            // Same ET 22 then ET 28 pair as for 200, now for sip:202 with DevicePkey f56677ad,
            // about 1.8 s later (12.84 s versus 14.62 s past the minute).
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:14.6218371Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"FSCId\":\"\",\"SS\":3}", 2);

            // The GRP list here is ebf55990 plus 705cd5f0, so exactly one GRP id is shared between
            // the 202 and 200 events.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:14.6218371Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"ebf55990-d5a2-45ef-9ee9-b33b3c347528\",\"705cd5f0-a5d0-4f32-928a-530bc84884a9\"]}", 2);
            
            // ET 24 arrives only for 200, with an MKB id and an empty call id; no matching event
            // is sent for 202 at this point.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:17.6288371Z\",\"ET\":24,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"}],\"FSCId\":\"\",\"SS\":3,\"MKB\":\"6df72749-ee0e-45c5-84f1-64924923349a\"}", 2);
             
            // The first call appears here: 3e7b5d5b is the CId, the CLD GCId and the DT 5
            // DeviceCallid, DId is 668, and the DT 4 and DT 15 entries name 115. DS is 1 and CD is
            // 1.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:24.859\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":4,\"Id\":\"115\",\"CLID\":\"Jordan Softphone 115\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\"}", 2);

            // Same call and device list at the same T, but ET 10 with DS 3, and the DT 15 entry
            // for 115 now carries the call id as well.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:24.859\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":4,\"Id\":\"115\",\"CLID\":\"Jordan Softphone 115\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":9,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\"}", 2);
            
            // Repeats the previous event's call, device list and DS 3 at the same T, with Cause 77
            // in place of 120.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:24.859\",\"Cause\":77,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":4,\"Id\":\"115\",\"CLID\":\"Jordan Softphone 115\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":9,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\"}", 2);
			
            // ET 10 again on 668 with DS 3, 120 ms later (24.859 s to 24.979 s). This T has no
            // zone suffix, unlike the Z-suffixed T values on other events.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:24.979\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":4,\"Id\":\"115\",\"CLID\":\"Jordan Softphone 115\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":9,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\"}", 2);

            // ET 6 with Cause 77 and DS 16 closes this group of 668 events; the DIds list is the
            // same four entries as before.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:24.979\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":4,\"Id\":\"115\",\"CLID\":\"Jordan Softphone 115\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":9,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\"}", 2);

            // ET 42 on 668 with a single DT 3 entry for 668 and no DS value. Its T ends in Z.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:25.234Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":3,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);

            // Starts a run of nine ET 36 Cause 80 events for the 668 call. Each carries one
            // CallDetail in MI whose CT is an XML fragment with a single element, here
            // GlobalCallId equal to the call id. Its T, 25.090 s, is earlier than the previous
            // event's 25.234 s, but events are injected in list order.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:25.0901279Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":3,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>3e7b5d5b-5415-4f4a-a167-aa7dceb35b70</GlobalCallId>\"}],\"SS\":3}", 2);

            // PFANI carries 115, the same Id as the DT 4 and DT 15 entries of the earlier 668
            // events.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:25.0901279Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":3,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>115</PFANI>\"}],\"SS\":3}", 2);
			
            // The ANI element carries 115, the same value as the PFANI detail before it.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:25.0901279Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":3,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>115</ANI>\"}],\"SS\":3}", 2);

            // PhoneNumber is again 115, so the three number-style details all agree with the DT 4
            // Id.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:25.0901279Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":3,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>115</PhoneNumber>\"}],\"SS\":3}", 2);

            // PFDNIS carries 668, matching the DId and the configured SIP endpoint.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:25.0901279Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":3,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>668</PFDNIS>\"}],\"SS\":3}", 2);
			
            // The DNIS element carries 668 as well, the same as PFDNIS.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:25.0901279Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":3,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>668</DNIS>\"}],\"SS\":3}", 2);

            // TicketId repeats the call id 3e7b5d5b, the same value as GlobalCallId.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:25.0901279Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":3,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>3e7b5d5b-5415-4f4a-a167-aa7dceb35b70</TicketId>\"}],\"SS\":3}", 2);
 
            // PFCALLERNAME holds the same text as the CLID of the DT 4 entry for 115.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:25.0901279Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":3,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Jordan Softphone 115</PFCALLERNAME>\"}],\"SS\":3}", 2);

            // CallerName repeats that CLID text; it is the last of the nine CallDetail events for
            // this call.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:25.0901279Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":3,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Jordan Softphone 115</CallerName>\"}],\"SS\":3}", 2);

            // The same call id now appears with DId 520 and DevicePkey 865a9912 as ET 10 with DS
            // 3. A SiteId field shows up for the first time on this event.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:28.78\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"520\",\"DPkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},\"DIds\":[{\"DT\":4,\"Id\":\"115\",\"CLID\":\"Jordan Softphone 115\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\",\"SiteId\":\"db950e8c-7ec0-491b-933e-553de4d0d9fd\"}", 2);

            // ET 12 with Cause 103 and DS 5 on 520 is the first event with IsACD true.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:28.78\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"520\",\"DPkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},\"DIds\":[{\"DT\":4,\"Id\":\"115\",\"CLID\":\"Jordan Softphone 115\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\",\"SiteId\":\"db950e8c-7ec0-491b-933e-553de4d0d9fd\"}", 2);
            
            // ET 43 on 668 follows the ET 42 sent about 3.8 s earlier (25.234 s to 29.033 s), with
            // the same single DT 3 entry.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:29.033Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":3,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}", 2);

            // ET 12 with Cause 77 on 520 carries two identical DT 13 entries. It is the first
            // event whose FSCId is not empty; FSCId is set to the call id.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:29.033Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"520\",\"DPkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},\"DIds\":[{\"DT\":13,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},{\"DT\":13,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"}],\"FSCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"SS\":3}", 2);

            // ET 3 with Cause 1 on 520 comes about 10 s after the previous event (29.033 s to
            // 39.048 s).
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:39.048Z\",\"ET\":3,\"Cause\":1,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"520\",\"DPkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},\"DIds\":[{\"DT\":13,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"}],\"FSCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"SS\":3}", 2);

            // A Redirect CallDetail with value 520 is attached to the call on 668.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:39.7369912Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":3,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect>520</Redirect>\"}],\"SS\":3}", 2);

            // A second call id, f1785a18, appears as CId with DId 115 while CLD GCId stays
            // 3e7b5d5b. The DT 5 and DT 9 entries name 202 with DevicePkey f56677ad and CLID
            // Outbound Call, the DT 9 entry carries 3e7b5d5b, and CD is 2 where the 668 and 520
            // events had CD 1.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:41.54\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DId\":\"115\"},\"DIds\":[{\"DT\":4,\"Id\":\"115\",\"CLID\":\"Jordan Softphone 115\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\",\"SiteId\":\"db950e8c-7ec0-491b-933e-553de4d0d9fd\"}", 2);

            // ET 10 with DS 3 for the same f1785a18 leg, 180 ms later; this event has no IsACD
            // field.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:41.72\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DId\":\"115\"},\"DIds\":[{\"DT\":4,\"Id\":\"115\",\"CLID\":\"Jordan Softphone 115\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\",\"SiteId\":\"db950e8c-7ec0-491b-933e-553de4d0d9fd\"}", 2);
			
            // Events with IsNative true and MT 8 use a numeric id, 95676, as CId, GCId and FSCId.
            // Its T has a -05:00 offset: 11:20:41.84-05:00 is 16:20:41.84Z, which falls between
            // the events on either side of it.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2023-02-17T11:20:41.8396204-05:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"95676\"},\"CId\":{\"CId\":\"95676\",\"DId\":\"202\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":4,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"95676\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);


            // ET 6 with Cause 77 and DS 16 on the f1785a18 leg, with the same device list as its
            // ET 10.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:44.839\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DId\":\"115\"},\"DIds\":[{\"DT\":4,\"Id\":\"115\",\"CLID\":\"Jordan Softphone 115\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\",\"SiteId\":\"db950e8c-7ec0-491b-933e-553de4d0d9fd\"}", 2);
 
            // ET 46 is the first event with BridgeAId and BridgeBId: A is 3e7b5d5b and B is
            // f1785a18. DS is 15, and CD is back to 1.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:44.859\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DId\":\"202\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":4,\"Id\":\"115\",\"CLID\":\"Jordan Softphone 115\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"BridgeBId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\",\"SiteId\":\"db950e8c-7ec0-491b-933e-553de4d0d9fd\"}", 2);
			
            // A native ET 6 for 95676 at 11:20:44.97-05:00, which is 16:20:44.97Z, just after the
            // ET 46 at 44.859 s.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2023-02-17T11:20:44.9704794-05:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"95676\"},\"CId\":{\"CId\":\"95676\",\"DId\":\"202\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":9,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":4,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"95676\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Checkpoint 1, after the first bridge. If the member is not an Agent, the as-cast
            // yields null and the call throws NullReferenceException instead of failing the
            // assertion.
            Assert.AreEqual(AgentStates.Connected, (fsAgent1 as Agent).GetOverridingState());
            // The inbox is expected empty; every event naming 200 so far has an empty CId and
            // GCId.
            Assert.AreEqual(0, (fsAgent1 as Agent).Inbox.Items.Count);

            // fsAgent2 is expected to be Wrapping after the native ET 6 for 95676, the last event
            // injected; this assert does not pin down which earlier event set the state.
            Assert.AreEqual(AgentStates.Wrapping, (fsAgent2 as Agent).GetOverridingState());
            // One item is expected. So far 202 has appeared under call ids 3e7b5d5b and f1785a18
            // and under the native 95676; the count does not say which of these the item belongs
            // to.
            Assert.AreEqual(1, (fsAgent2 as Agent).Inbox.Items.Count);

            // ET 25, ET 30 and ET 27 follow for 200, all with empty call ids and the same T, like
            // the device events at the start.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:47.7274794Z\",\"ET\":25,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"}],\"FSCId\":\"\",\"SS\":3}", 2);

            // ET 30 for 200 with the same body as the ET 25 before it; ET 30 is sent again for 200
            // near the end, before the last checkpoint.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:47.7274794Z\",\"ET\":30,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"}],\"FSCId\":\"\",\"SS\":3}", 2);

            // ET 27 completes this set of three 200 events; none of them carries a call id.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:47.7274794Z\",\"ET\":27,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"}],\"FSCId\":\"\",\"SS\":3}", 2);

            // TransferringState TransferWaiting is reported for call f1785a18 on 520. The next
            // event reports TransferAnswered for 3e7b5d5b on 668 at the same T.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:55.0132266Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\"},\"CId\":{\"CId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DId\":\"520\",\"DPkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferWaiting</TransferringState>\"}],\"SS\":3}", 2);

            // TransferAnswered is attached to the 668 call, whose GCId stays 3e7b5d5b.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:55.0132266Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":3,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);

            // ET 12 with Cause 103 and DS 5 now carries f1785a18 as GCId too. The DT 4 and DT 5
            // entries are both 202, and the CLID text changes to FN.202 LN.202.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:55.359\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\"},\"CId\":{\"CId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DId\":\"202\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":4,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"FN.202 LN.202\",\"DeviceCallid\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"FN.202 LN.202\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\"}", 2);

            // ET 47 with Cause 93 and DS 14 repeats the 3e7b5d5b/f1785a18 bridge ids and adds a DT
            // 10 entry for 202 that carries 3e7b5d5b.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:55.359\",\"ET\":47,\"Cause\":93,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DId\":\"202\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":4,\"Id\":\"115\",\"CLID\":\"Jordan Softphone 115\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":10,\"Id\":\"202\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"}],\"DS\":14,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"BridgeBId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\"}", 2);

            // ET 8 with DS 6 has 3e7b5d5b as CId and 202 as DId, with the same extra DT 10 entry.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:55.359\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"202\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":4,\"Id\":\"115\",\"CLID\":\"Jordan Softphone 115\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":9,\"Id\":\"202\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":10,\"Id\":\"202\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"}],\"DS\":6,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\"}", 2);

            // A third call id, cf532822, is CId and GCId with DId sip:202 and Cause 35. Its DIds
            // give 520 as DT 8 carrying that id, and 520 again as DT 5 with CLID QMiVC_520.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:55.858Z\",\"ET\":9,\"Cause\":35,\"CLD\":{\"GCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":8,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},{\"DT\":3,\"Id\":\"202\",\"CLID\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":4,\"Id\":\"202\",\"CLID\":\"sip:202@10.46.56.38\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"QMiVC_520\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"}],\"FSCId\":\"\",\"SS\":3}", 2);
			
            // ET 12 with Cause 103 under GCId f1785a18; its DT 5 entry names 520 with DeviceCallid
            // cf532822, which ties this leg to the third call id.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:55.979\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\"},\"CId\":{\"CId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DId\":\"202\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":4,\"Id\":\"202\",\"CLID\":\"FN.202 LN.202\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":5,\"Id\":\"520\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"520\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\",\"SiteId\":\"db950e8c-7ec0-491b-933e-553de4d0d9fd\"}", 2);
			
            // TransferRinging is reported for cf532822 on 520.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:56.0192428Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"520\",\"DPkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferRinging</TransferringState>\"}],\"SS\":3}", 2);

            // ET 12 with Cause 77 for cf532822 on 520, with FSCId set and two identical DT 13
            // entries, the same shape as the 520 event for the first call.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:56.2652428Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"520\",\"DPkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},\"DIds\":[{\"DT\":13,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},{\"DT\":13,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"}],\"FSCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"SS\":3}", 2);

            // ET 9 with Cause 77 for cf532822 has DId sip:200. Its DIds list 1004, which no setup
            // call registers, as DT 9, and 202 as DT 4.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:57.7712428Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":9,\"Id\":\"1004\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"}],\"FSCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"SS\":3}", 2);

            // This is the first event that puts 200 under a non-empty call id, cf532822: DId 202,
            // DT 5 and DT 9 for 200, DS 1, CD 2.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:57.86\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"202\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":4,\"Id\":\"202\",\"CLID\":\"FN.202 LN.202\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},{\"DT\":15,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\"}", 2);

            // ET 3 with Cause 39 on 520 names 200 as DT 5.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:58.124Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"520\",\"DPkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},\"DIds\":[{\"DT\":13,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"}],\"FSCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"SS\":3}", 2);

            // ET 10 with DS 3 for the cf532822 leg. Its T, 58.04 s, is earlier than the 58.124 s
            // of the previous event; list order still decides the injection order.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:58.04\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"202\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":4,\"Id\":\"202\",\"CLID\":\"FN.202 LN.202\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},{\"DT\":15,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\"}", 2);
			
            // TransferRinging is reported again for cf532822 with the same content as the earlier
            // one.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:20:58.2790079Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"520\",\"DPkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferRinging</TransferringState>\"}],\"SS\":3}", 2);

            // A native ET 4 for id 94521 on 200 with DT 4 202. 11:20:58.198-05:00 is
            // 16:20:58.198Z, earlier than the previous event's 58.279 s.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2023-02-17T11:20:58.1980081-05:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"94521\"},\"CId\":{\"CId\":\"94521\",\"DId\":\"200\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},{\"DT\":4,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":6,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"94521\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // ET 6 with Cause 77 and DS 16 for cf532822, with the same device list as its ET 10.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:21:03.619\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"202\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":4,\"Id\":\"202\",\"CLID\":\"FN.202 LN.202\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},{\"DT\":15,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\"}", 2);

            // A native ET 6 for 94521 on 200, about 5.5 s after its ET 4.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2023-02-17T11:21:03.7504982-05:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"94521\"},\"CId\":{\"CId\":\"94521\",\"DId\":\"200\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":9,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},{\"DT\":4,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"}],\"FSCId\":\"94521\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
			
            // ET 46 bridges f1785a18 (A) and cf532822 (B) with DS 9. GCId is f1785a18, and the DT
            // 4 entry for 202 carries that id.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:21:04.26\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"200\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":4,\"Id\":\"202\",\"CLID\":\"FN.202 LN.202\",\"DeviceCallid\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"BridgeBId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\",\"SiteId\":\"db950e8c-7ec0-491b-933e-553de4d0d9fd\"}", 2);

            // Checkpoint 2, after the second bridge: 200 is expected in Hold.
            Assert.AreEqual(AgentStates.Hold, (fsAgent1 as Agent).GetOverridingState());
            // One item is expected; cf532822 is the only call id that 200 has appeared under.
            Assert.AreEqual(1, (fsAgent1 as Agent).Inbox.Items.Count);

            // 202 is expected in TransferedToMe after the second bridge.
            Assert.AreEqual(AgentStates.TransferedToMe, (fsAgent2 as Agent).GetOverridingState());
            // The expected count rises from one to two while 202 has now appeared under the
            // cf532822 leg as well as the earlier ids.
            Assert.AreEqual(2, (fsAgent2 as Agent).Inbox.Items.Count);

            // ET 47 with Cause 81 and DS 5 on the f1785a18/cf532822 bridge.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:21:07.34\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"200\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":4,\"Id\":\"202\",\"CLID\":\"FN.202 LN.202\",\"DeviceCallid\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"f1785a18-bfe6-4fee-89fe-f7c8ee87a24d\",\"BridgeBId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\",\"SiteId\":\"db950e8c-7ec0-491b-933e-553de4d0d9fd\"}", 2);
			
            // ET 1 with Cause 123 for cf532822 on sip:202 is sent, then one for 3e7b5d5b at the
            // same T; each has two identical DT 5 entries for 202.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:21:07.605Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"}],\"FSCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"SS\":3}", 2);

            // The same ET 1 for the first call, with FSCId 3e7b5d5b.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:21:07.605Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"sip:202@10.46.56.38\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"}],\"FSCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"SS\":3}", 2);

            // Two native ET 1 events for 95676 at the same T: this one has a DT 2 entry with an
            // empty Id, the next has DT 2 with Id 202 and its DevicePkey.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2023-02-17T11:21:07.4875683-05:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"95676\"},\"CId\":{\"CId\":\"95676\",\"DId\":\"202\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"95676\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);

            // Second native ET 1 for 95676; it differs from the one before only in the DT 2 entry.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2023-02-17T11:21:07.4875683-05:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"95676\"},\"CId\":{\"CId\":\"95676\",\"DId\":\"202\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":5,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":2,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"}],\"FSCId\":\"95676\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
           
            // ET 46 with Cause 116 bridges 3e7b5d5b (A) and cf532822 (B), with DT 4 back to 115.
            // It is the only event that carries SPNE true.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:21:07.92\",\"ET\":46,\"Cause\":116,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"200\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":4,\"Id\":\"115\",\"CLID\":\"Jordan Softphone 115\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"BridgeBId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\",\"SPNE\":true}", 2);
 
            // TransferringState Unknown is reported for 3e7b5d5b on 668.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:21:11.0493656Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":3,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);

            // ET 15 with Cause 116 for 3e7b5d5b on 202, with DT 16 naming 202 and DT 17 naming
            // 520.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:21:11.3003656Z\",\"ET\":15,\"Cause\":116,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"202\",\"DPkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},\"DIds\":[{\"DT\":16,\"Id\":\"202\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"f56677ad-fdc3-44b0-88fa-6d410fa44eec\"},{\"DT\":17,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            
            // TransferringState Unknown is reported for cf532822 on 520.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:21:11.3063664Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"520\",\"DPkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"},\"DIds\":[{\"DT\":3,\"Id\":\"520\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"865a9912-0236-4281-910a-c4ee6982db4b\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);

            // Unknown again for 3e7b5d5b on 668, at the same T as the cf532822 report.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:21:11.3063664Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"668\",\"DPkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"},\"DIds\":[{\"DT\":3,\"Id\":\"668\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ec7329ca-602a-4cdf-9dcc-91d0a0fc0905\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);
 
            // Checkpoint 3: the events since checkpoint 2 leave 200 unchanged, still Hold with one
            // item.
            Assert.AreEqual(AgentStates.Hold, (fsAgent1 as Agent).GetOverridingState());
            // The count stays at one even though two more bridge events named 200.
            Assert.AreEqual(1, (fsAgent1 as Agent).Inbox.Items.Count);

            // 202 is now expected Connected, after the ET 15 that names it as DT 16.
            Assert.AreEqual(AgentStates.Connected, (fsAgent2 as Agent).GetOverridingState());
            // Both inbox items of 202 are expected to be gone at this point.
            Assert.AreEqual(0, (fsAgent2 as Agent).Inbox.Items.Count);
             
            // ET 47 with Cause 81 and DS 5 on the 3e7b5d5b/cf532822 bridge.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:21:12.18\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"200\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":4,\"Id\":\"115\",\"CLID\":\"Jordan Softphone 115\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},{\"DT\":15,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},{\"DT\":9,\"Id\":\"200\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.46.56.38\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"BridgeBId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.46.56.135\"}", 2);
            
            // ET 1 with Cause 123 for cf532822 on sip:200 is sent, then one for 3e7b5d5b naming
            // 200 and 115 as DT 5.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:21:12.499Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"}],\"FSCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"SS\":3}", 2);

            // ET 1 for 3e7b5d5b; its two DT 5 entries are 200 with DevicePkey and 115 without one.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:21:12.499Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\"},\"CId\":{\"CId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},{\"DT\":5,\"Id\":\"115\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"3e7b5d5b-5415-4f4a-a167-aa7dceb35b70\",\"SS\":3}", 2);

            // ET 38 with Cause 122 for cf532822 on sip:200 carries no DIds list.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:21:12.683Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\"},\"CId\":{\"CId\":\"cf532822-305b-4b5d-8ec5-9bf47592a2ed\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"SS\":3}", 2);

            // Checkpoint 4: 200 is expected AtWorkNotConnected, while its inbox count is still
            // one.
            Assert.AreEqual(AgentStates.AtWorkNotConnected, (fsAgent1 as Agent).GetOverridingState());
            // The item remains after the ET 1 and ET 38 events for cf532822.
            Assert.AreEqual(1, (fsAgent1 as Agent).Inbox.Items.Count);

            // 202 stays Connected, since no event since checkpoint 3 changes what this assert
            // checks.
            Assert.AreEqual(AgentStates.Connected, (fsAgent2 as Agent).GetOverridingState());
            // The inbox of 202 is still expected to be empty.
            Assert.AreEqual(0, (fsAgent2 as Agent).Inbox.Items.Count);

            // Two native ET 1 events for 94521 on 200 follow at the same T, mirroring the pair
            // sent for 95676 on 202.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2023-02-17T11:21:12.3339296-05:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"94521\"},\"CId\":{\"CId\":\"94521\",\"DId\":\"200\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},{\"DT\":2,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"94521\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
        
            // Second native ET 1 for 94521, with the DT 2 entry naming 200 and its DevicePkey.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2023-02-17T11:21:12.3339296-05:00\",\"ET\":1,\"Cause\":77,\"CLD\":{\"GCId\":\"94521\"},\"CId\":{\"CId\":\"94521\",\"DId\":\"200\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":5,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},{\"DT\":2,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"}],\"FSCId\":\"94521\",\"OIP\":\"10.46.56.38\",\"MT\":8,\"SS\":3}", 2);
             
            // ET 30 for 200 with empty call ids, the same kind of device event that was sent with
            // ET 25 and ET 27 before checkpoint 2.
            InjectConversationEvent("{\"T\":\"2023-02-17T16:21:14.8369296Z\",\"ET\":30,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:200@10.46.56.38\",\"DPkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"},\"DIds\":[{\"DT\":3,\"Id\":\"200\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"96f2270d-6224-431b-a646-1cbcffc911e4\"}],\"FSCId\":\"\",\"SS\":3}", 2);

            // Checkpoint 5: after the native ET 1 pair and this ET 30, 200 is expected Connected.
            Assert.AreEqual(AgentStates.Connected, (fsAgent1 as Agent).GetOverridingState());
            // The item for 200 is expected to be cleared; the asserts do not show which of the
            // last three events removes it.
            Assert.AreEqual(0, (fsAgent1 as Agent).Inbox.Items.Count);

            // 202 stays Connected with an empty inbox; no event since checkpoint 4 names 202
            // except the DT 4 entries of 94521.
            Assert.AreEqual(AgentStates.Connected, (fsAgent2 as Agent).GetOverridingState());
            // Both agents end with empty inboxes.
            Assert.AreEqual(0, (fsAgent2 as Agent).Inbox.Items.Count);
        }
    }
}

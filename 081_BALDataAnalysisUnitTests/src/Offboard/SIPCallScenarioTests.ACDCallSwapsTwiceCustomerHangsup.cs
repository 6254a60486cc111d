/*
 * Replays one recorded call history through InjectConversationEvent as a fixed, ordered list of
 * JSON conversation events, and checks the state and MessageID of items in the inboxes of fsAgent1
 * and fsAgent3 between batches. Three GUID call ids recur: 0681e30d, first seen at device 9912000;
 * 36acfa5c, first reported on 3025's side; and 3568f56e, running from 3025 to 4012. The numeric
 * ids 30157 and 30158 appear only in IsNative events. Nothing is reset between injections, so each
 * assertion block checks the combined effect of every earlier event. Moving, removing or adding an
 * event can change what every later block must expect. The run passes only if both inboxes end
 * empty and IsAllCallsFinished returns true.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.Framework.Common;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {

        /// <summary>
        /// The test below takes no input and returns nothing. It passes only if every Assert.IsTrue
        /// holds at the moment it runs. Every check reads Inbox.Items by position, so the order in
        /// which items are added, moved or removed is part of the expected behaviour, not only
        /// their states. A change that keeps the states but reorders an inbox would still fail, as
        /// the index swap checked after the event at 216 shows.
        /// </summary>
        [Test]
        public void ACDCallSwapsTwiceCustomerHangsup()
        {
            // Runs once, before any event is injected, so the configuration it sets up is already
            // in place when the first device event arrives. Every assertion below is written
            // against that setup and its argument of 0, and none of them holds unless this call
            // comes first.
            SetupConfigAnsBy2(0);
            /***********脚本*********** 
            SIP
                3025  fsAgent1
                4012  fsAgent3
                  9912000  queue


            *****************************/

            InjectConversationEvent(
                "{\"T\":\"2018-05-01T04:00:00.2559967Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}",
                2);
            // Mirrors the first device event, which names 3025, but for 4012 and its own
            // DevicePkey. Each later event that names 4012 repeats the DevicePkey 3f3ce093, and
            // the fsAgent3 assertions depend on events naming 4012. Both device events come before
            // any call event, so the devices already exist when calls start to arrive.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T04:00:00.3580657Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":3,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"FSCId\":\"\",\"SS\":3}",
                2); 
            // This is the first call-scoped event. Here CLD GCId and CId are both 0681e30d and the
            // DId is 9912000. Up to the event at 98, every call event keeps GCId and CId equal,
            // and no inbox is asserted until after the event at 104.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.191\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}"
                , 2); // 2998 呼入queue
            // Has the same timestamp, 17:51:01.191, as the previous event and differs in DS and in
            // the DeviceCallid of the DT 15 entry. Because the timestamps are equal, only the
            // injection order separates the two events.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.191\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}"
                , 2); // 2998 呼入queue
            // A third payload stamped 17:51:01.191 for call 0681e30d, this time with Cause 77
            // instead of 120. The three events at this timestamp are injected back to back, and
            // their relative order is fixed only by their position here.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.191\",\"Cause\":77,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}"
                , 2);
            // Comes 100 ms after the previous batch, at 17:51:01.291, with the same device list.
            // It repeats the DS value of the two events before it.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.291\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}"
                ,2); // 2998 呼入queue
            // Shares the 17:51:01.291 timestamp with the event at 44, changes DS to 16 and keeps
            // Cause 77. It is the last event for this call that names 9912000 as DId before the
            // DId moves to 8021.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.291\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}"
                ,2); // 2998 呼入queue
            // The GCId and CId are still 0681e30d, but the DId and DPkey now belong to 8021 while
            // the DIds list still names 9912000. This is the first event to carry a SiteId.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.37\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2); //8021 接到queue或者呼叫queue的trunk
            // This is the first event to carry IsACD true. The DT 5 entry now names 8021 instead
            // of 9912000, so the device the call sits on has moved even though the call id has
            // not.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.37\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}"
                , 2);
            // A device-scoped event with a single DT 3 entry for 9912000 and no DS. Its timestamp,
            // 17:51:01.621Z, is later than all nine CallDetail notices injected after the event at
            // 59.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.621Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}",
                2); 
            // Shares the timestamp and device entry of the event at 56 and changes only ET, from
            // 42 to 43. The two events are injected as a pair, in that order.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.621Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}",
                2); 
            // Starts a run of nine ET 36 notices, each carrying one CallDetail XML fragment in MI
            // for call 0681e30d. Worked order: this one is stamped 17:51:01.4673025Z, about 154 ms
            // earlier than the 17:51:01.621Z of the two events above, yet it is injected after
            // them. The input is therefore not in timestamp order here.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.4673025Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>0681e30d-a78d-4f60-b5fc-f3b443681714</GlobalCallId>\"}],\"SS\":3}",
                2); 
            // Its fragment carries PFANI set to 2998, the same id that the DT 4 and DT 15 entries
            // of earlier events give for the calling side.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.4683011Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>2998</PFANI>\"}],\"SS\":3}",
                2); 
            // Carries ANI set to 2998 and has the same timestamp as the PFANI notice before it.
            // Several notices share 17:51:01.4683011Z, so their order again comes only from
            // injection order.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.4683011Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>2998</ANI>\"}],\"SS\":3}",
                2); 
            // Carries PhoneNumber 2998, a third field holding the calling-side id within the same
            // millisecond.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.4683011Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>2998</PhoneNumber>\"}],\"SS\":3}",
                2); 
            // Carries PFDNIS set to 9912000, the DId that the call events used before the DId
            // moved to 8021.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.4683011Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9912000</PFDNIS>\"}],\"SS\":3}",
                2);
            // Carries DNIS 9912000, paired with the PFDNIS notice above, as PFANI is paired with
            // ANI.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.4683011Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9912000</DNIS>\"}],\"SS\":3}",
                2); 
            // Carries TicketId equal to the GCId 0681e30d, so the ticket id in the call details is
            // the same GUID that identifies the call in the CLD and CId objects.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.4683011Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>0681e30d-a78d-4f60-b5fc-f3b443681714</TicketId>\"}],\"SS\":3}",
                2); 
            // Carries PFCALLERNAME with the same text that the DT 4 entries give as CLID. It is
            // stamped one millisecond later than the notices before it.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.4693019Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>K.MiVCR</PFCALLERNAME>\"}],\"SS\":3}",
                2);
            // Carries CallerName with that same text and closes the run of CallDetail notices.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.4693019Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>K.MiVCR</CallerName>\"}],\"SS\":3}",
                2);  
            // This is the first event in which FSCId is set, to 0681e30d. The DIds list names 8021
            // twice with DT 13 and the same DevicePkey.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:01.7203019Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"}],\"FSCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"SS\":3}",
                2); 
            // This is the first call event whose DId and DPkey belong to 3025 while the call id is
            // still 0681e30d. It links the call to fsAgent1's device before any inbox assertion
            // runs. Its DT 9 entry carries the Id "1" and a DevicePkey that no other event uses.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:02.7233019Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"1\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e1008140-2e7d-43cf-bb16-add9f58b207c\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"SS\":3}",
                2); 
            // Names 3000025 as the DT 5 party. The same number comes back as the DId of the events
            // at 203 and 235.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:02.9743019Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"8021\",\"DPkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"034a0313-742b-4ace-aaa7-f223f724bfa9\"},{\"DT\":5,\"Id\":\"3000025\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"SS\":3}",
                2); 
            // The CId switches to the new GUID 36acfa5c while CLD GCId stays 0681e30d. 3025
            // appears as DT 5 with DeviceCallid 36acfa5c and as DT 9 with DeviceCallid 0681e30d,
            // so this event carries both ids for the same device.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:03.39\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2); 
            // Same call as the event at 98, 140 ms later. DS changes from 1 to 3 and the CLID
            // shown for 3025 changes. The IsACD flag from the previous event is absent here.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:03.53\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Jamie Field 3025\",\"DeviceCallid\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Jamie Field 3025\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2); 
            // Native event for the numeric call 30157 on 3025. Worked time: 13:51:03.4919943-04:00
            // is 17:51:03.4919943Z. That falls between the event at 98 (03.39) and the one at 101
            // (03.53), but it is injected after both.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-05-01T13:51:03.4919943-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"30157\"},\"CId\":{\"CId\":\"30157\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"30157\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}"
                , 2);
            
            // The Agent alias in the using block selects the Devices.Agent class, and Inbox is
            // read from that class. Worked id: the latest events carry GCId 0681e30d and CId
            // 36acfa5c, and the check below expects MessageID 36acfa5c. The inbox item is
            // therefore expected to carry the CId, not the GCId. The native id 30157 from the
            // event at 104 is not expected either.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].State == InboxItemState.Ringing);
            // Pins the item's MessageID to 36acfa5c. A later check reads index 0 again and expects
            // a different id, so these two lines fix the starting value that the change is
            // measured from.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].MessageID == "36acfa5c-070f-479a-aa8d-54cc24a5fdc9");

            
            
            // ET 6 with DS 16 on call 36acfa5c, stamped 17:51:06.851, more than three seconds
            // after the last event. The assertions below expect index 0 to move from Ringing to
            // Connected and keep its MessageID.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:06.851\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DId\":\"2998\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Jamie Field 3025\",\"DeviceCallid\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Jamie Field 3025\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
                
            // Still only one item is read. The state changes but the MessageID checked on the next
            // line does not, so this event is expected to update the existing item in place rather
            // than add a second one.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].State == InboxItemState.Connected);
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].MessageID == "36acfa5c-070f-479a-aa8d-54cc24a5fdc9");
                
                
            // Carries BridgeAId 0681e30d and BridgeBId 36acfa5c, with CLD GCId 0681e30d and CId
            // 36acfa5c. It is the first event that pairs the two GUIDs through the bridge fields.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:06.871\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Jamie Field 3025\",\"DeviceCallid\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Jamie Field 3025\",\"DeviceCallid\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"BridgeBId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2);
            // Native ET 6 for 30157. Worked time: 13:51:06.9180181-04:00 is 17:51:06.9180181Z,
            // about 47 ms after the bridge event at 121, so here native and call events arrive in
            // timestamp order.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-05-01T13:51:06.9180181-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"30157\"},\"CId\":{\"CId\":\"30157\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"30157\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}"
                , 2);
            // A TransferringState notice of TransferWaiting, about 30 seconds after the bridge
            // event. Its CLD GCId, CId and DId are all 36acfa5c and it carries no DevicePkey, so
            // it can only be tied to an agent through the call id.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:36.5629066Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\"},\"CId\":{\"CId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\"},\"DIds\":[{\"DT\":3,\"Id\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferWaiting</TransferringState>\"}],\"SS\":3}",
                2);
            // ET 47 with DS 14 and the same bridge pair as the event at 121. Unlike the event at
            // 121 it carries no SiteId.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:36.831\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Jamie Field 3025\",\"DeviceCallid\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Jamie Field 3025\",\"DeviceCallid\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":14,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"BridgeBId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2);
            // Stamped the same as the event at 130, 17:51:36.831, but the CId returns to 0681e30d
            // and DS is 6. The assertions that follow are the first to expect the inbox item to
            // carry the GCId instead of 36acfa5c.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:36.831\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Jamie Field 3025\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Jamie Field 3025\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":6,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2);
            // Expects OnHold on index 0 after the events at 121 to 133. Only index 0 is read, so
            // these checks still assume a single item for fsAgent1.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].State == InboxItemState.OnHold);
            // Worked change: at 118 index 0 carried 36acfa5c, and here it must carry 0681e30d. The
            // combined effect of the events since then is expected to change the id shown for the
            // same position.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].MessageID == "0681e30d-a78d-4f60-b5fc-f3b443681714");
            
            // New call 3568f56e with its own GCId. 3025 is the DT 4 party and 4012 is the DT 5
            // party. The DeviceCallid of 36acfa5c on 3025's entry ties this call to the leg that
            // 3025 already holds.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:37.43\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\"},\"CId\":{\"CId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"4012\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); 
            // Same call, 161 ms later, with DS 3. 3025's DeviceCallid is now empty, and only the
            // DT 5 entry keeps the 3568f56e id.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:37.591\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\"},\"CId\":{\"CId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"Casey3 Brook\",\"DeviceCallid\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"4012\",\"CLID\":\"Casey3 Brook\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); 
            // Native event for call 30158 on 4012. Worked time: 13:51:37.548576-04:00 is
            // 17:51:37.548576Z. That lies between the events at 139 (37.43) and 142 (37.591), but
            // it is injected after both, as with the event at 104.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-05-01T13:51:37.548576-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"30158\"},\"CId\":{\"CId\":\"30158\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":3,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"30158\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); 
                
            // From here fsAgent1 is read at two positions. The held call stays at index 0 and the
            // new call must sit at index 1, so the new item is expected after the existing one and
            // is not inserted before it.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].State == InboxItemState.OnHold);
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].MessageID == "0681e30d-a78d-4f60-b5fc-f3b443681714");
            // Reading index 1 requires a second item in fsAgent1's inbox; with one item the test
            // fails here.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[1].State == InboxItemState.Outbound);
            // The new item's MessageID is 3568f56e, the CId and GCId of the event at 139. For this
            // call the two ids are the same, so this line cannot tell which one the item takes.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[1].MessageID == "3568f56e-5ad9-4cbe-912b-23491602d78c");

            // The same call id is expected in both inboxes at once: Outbound for fsAgent1, the DT
            // 4 side, and Connecting for fsAgent3, the DT 5 side. Each agent keeps its own item
            // with its own state.
            Assert.IsTrue(((Agent) fsAgent3).Inbox.Items[0].State == InboxItemState.Connecting);
            Assert.IsTrue(((Agent) fsAgent3).Inbox.Items[0].MessageID == "3568f56e-5ad9-4cbe-912b-23491602d78c");
                

            // TransferringState TransferRinging, with CId 3568f56e but DId 36acfa5c. The notice
            // carries both GUIDs and no device key.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:37.8177587Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\"},\"CId\":{\"CId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\"},\"DIds\":[{\"DT\":3,\"Id\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferRinging</TransferringState>\"}],\"SS\":3}"
                , 2);
            // DS 16 on call 3568f56e with the same parties as the event at 139. The following
            // checks expect only fsAgent3's item to change.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:40.87\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\"},\"CId\":{\"CId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"Casey3 Brook\",\"DeviceCallid\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"4012\",\"CLID\":\"Casey3 Brook\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}"
                , 2);
            // Native ET 6 for 30158. Worked time: 13:51:40.9719787-04:00 is 17:51:40.9719787Z,
            // about 102 ms after the event at 161.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-05-01T13:51:40.9719787-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"30158\"},\"CId\":{\"CId\":\"30158\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":9,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"30158\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}"
                , 2);
            // fsAgent1's two items are checked again with the values from the block at 149. The
            // events at 158 to 164 are expected to leave fsAgent1 untouched.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].State == InboxItemState.OnHold);
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].MessageID == "0681e30d-a78d-4f60-b5fc-f3b443681714");
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[1].State == InboxItemState.Outbound);
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[1].MessageID == "3568f56e-5ad9-4cbe-912b-23491602d78c");

            // fsAgent3's item must now be ANSWERED with the same MessageID 3568f56e, so the state
            // changes while the item stays at index 0.
            Assert.IsTrue(((Agent) fsAgent3).Inbox.Items[0].State == InboxItemState.ANSWERED);
            Assert.IsTrue(((Agent) fsAgent3).Inbox.Items[0].MessageID == "3568f56e-5ad9-4cbe-912b-23491602d78c");
                        
                
            // TransferringState TransferAnswered for call 3568f56e, with DId 36acfa5c as in the
            // notice at 158.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:41.1021515Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\"},\"CId\":{\"CId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\"},\"DIds\":[{\"DT\":3,\"Id\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}"
                , 2);
            // Repeats the previous notice, unchanged except for the timestamp. Worked gap:
            // 41.1031523 minus 41.1021515 is about 1.0 ms. The test feeds the same transfer state
            // twice in a row before the next call event.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:41.1031523Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\"},\"CId\":{\"CId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\"},\"DIds\":[{\"DT\":3,\"Id\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}"
                , 2);

            // CLD GCId is 36acfa5c while CId is 3568f56e. The bridge pair is 36acfa5c and
            // 3568f56e, and 2998 returns as the DT 15 entry. DS is 9 and this is the second
            // bridge-type event.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:41.151\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\"},\"CId\":{\"CId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"4012 4012\",\"DeviceCallid\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4012\",\"CLID\":\"4012 4012\",\"DeviceCallid\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"BridgeBId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}"
                , 2);
            
            // fsAgent1 must still show the held item at index 0 and the Outbound item at index 1,
            // with the same ids as before.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].State == InboxItemState.OnHold);
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].MessageID == "0681e30d-a78d-4f60-b5fc-f3b443681714");
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[1].State == InboxItemState.Outbound);
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[1].MessageID == "3568f56e-5ad9-4cbe-912b-23491602d78c");

            // The state stays ANSWERED but the expected MessageID changes. Worked change: at 173
            // fsAgent3's index 0 carried 3568f56e, and after the event at 183 it must carry
            // 36acfa5c, the GCId of that event. fsAgent1 still carries 3568f56e at index 1, so the
            // two inboxes now hold different ids for the call that the events at 139 to 164
            // reported as one.
            Assert.IsTrue(((Agent) fsAgent3).Inbox.Items[0].State == InboxItemState.ANSWERED);
            Assert.IsTrue(((Agent) fsAgent3).Inbox.Items[0].MessageID == "36acfa5c-070f-479a-aa8d-54cc24a5fdc9");
            
            
            // TransferAnswered again, this time with 36acfa5c as GCId, CId and DId, about 2.7 s
            // after the bridge event at 183.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:43.8304804Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\"},\"CId\":{\"CId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\"},\"DIds\":[{\"DT\":3,\"Id\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}"
                , 2);
            // ET 47 with DS 14 on the same bridge pair as the event at 183. It follows that event
            // by roughly 17 seconds.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:58.531\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\"},\"CId\":{\"CId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"4012 4012\",\"DeviceCallid\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4012\",\"CLID\":\"4012 4012\",\"DeviceCallid\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"DS\":14,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"BridgeBId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}"
                , 2);
            
            // Same timestamp as the event at 199. The roles are reversed from the event at 139:
            // 4012 is now DT 4 and 3025 is DT 5, and the DId is 3000025, the number first seen at
            // 95.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:58.531\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\"},\"CId\":{\"CId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DId\":\"3000025\"},\"DIds\":[{\"DT\":4,\"Id\":\"4012\",\"CLID\":\"4012 4012\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"4012\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}"
                , 2);

            // Index 0 is unchanged, still the OnHold item 0681e30d, while index 1 must move from
            // Outbound to OutboundHeld.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].State == InboxItemState.OnHold);
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].MessageID == "0681e30d-a78d-4f60-b5fc-f3b443681714");
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[1].State == InboxItemState.OutboundHeld);
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[1].MessageID == "3568f56e-5ad9-4cbe-912b-23491602d78c");
     
            // fsAgent3's item stays at index 0 with MessageID 36acfa5c and becomes OnHold, so the
            // event at 203 affects both agents' items for this call.
            Assert.IsTrue(((Agent) fsAgent3).Inbox.Items[0].State == InboxItemState.OnHold);
            Assert.IsTrue(((Agent) fsAgent3).Inbox.Items[0].MessageID == "36acfa5c-070f-479a-aa8d-54cc24a5fdc9");
            
            
            // Bridge pair 0681e30d and 36acfa5c again, as at 121, with DS 15. It is the first time
            // fsAgent1 switches back to the call it first held.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:51:59.271\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"BridgeBId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}"
                , 2);
            // Worked reorder: before this event index 0 was 0681e30d OnHold and index 1 was
            // 3568f56e OutboundHeld. After it, index 0 is 3568f56e OutboundHeld and index 1 is
            // 0681e30d Connected. The item that becomes active again is expected to move to the
            // end of the inbox.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].State == InboxItemState.OutboundHeld);
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].MessageID == "3568f56e-5ad9-4cbe-912b-23491602d78c");
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[1].State == InboxItemState.Connected);
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[1].MessageID == "0681e30d-a78d-4f60-b5fc-f3b443681714");

            // fsAgent3 is unaffected by the event at 216 and keeps its OnHold item 36acfa5c.
            Assert.IsTrue(((Agent) fsAgent3).Inbox.Items[0].State == InboxItemState.OnHold);
            Assert.IsTrue(((Agent) fsAgent3).Inbox.Items[0].MessageID == "36acfa5c-070f-479a-aa8d-54cc24a5fdc9");

            
            
            // ET 13 with Cause 93 for call 0681e30d on 3025's device. It has no DIds list, and
            // FSCId equals the call id.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:52:02.528Z\",\"ET\":13,\"Cause\":93,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"SS\":3}"
                , 2);
            // ET 47 with DS 14 on the 0681e30d and 36acfa5c bridge, the same pattern that preceded
            // the first hold at 133.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:52:27.691\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":14,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"BridgeBId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}"
                , 2);         
            // CId 0681e30d with DId 3000025 and DS 6, stamped the same as the event at 232. This
            // is the same pairing that put the held item on hold at 133.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:52:27.691\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"3000025\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":6,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}"
                , 2);
            // Unlike the block at 219, the order does not change here. Index 0 stays 3568f56e
            // OutboundHeld, and index 1 keeps 0681e30d, which goes from Connected to OnHold.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].State == InboxItemState.OutboundHeld);
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].MessageID == "3568f56e-5ad9-4cbe-912b-23491602d78c");
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[1].State == InboxItemState.OnHold);
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[1].MessageID == "0681e30d-a78d-4f60-b5fc-f3b443681714");

            // fsAgent3's item is unchanged by the events at 229 to 235.
            Assert.IsTrue(((Agent) fsAgent3).Inbox.Items[0].State == InboxItemState.OnHold);
            Assert.IsTrue(((Agent) fsAgent3).Inbox.Items[0].MessageID == "36acfa5c-070f-479a-aa8d-54cc24a5fdc9");
            
            // The second switch: the bridge pair is 36acfa5c and 3568f56e with DS 9, as at 183.
            // 4012 is now DT 4 with DeviceCallid 36acfa5c, and 3025 is DT 5 with 3568f56e.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:52:28.471\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\"},\"CId\":{\"CId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"4012\",\"CLID\":\"4012 4012\",\"DeviceCallid\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"BridgeBId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}"
                , 2);
            
            // ET 13 with Cause 93 for call 3568f56e, this time on 4012's device key, about 3 s
            // after the event at 246.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:52:31.48Z\",\"ET\":13,\"Cause\":93,\"CLD\":{\"GCId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\"},\"CId\":{\"CId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"FSCId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"SS\":3}"
                , 2);
            // ET 1 with Cause 123 for 0681e30d on 3025, with an empty FSCId. The block below
            // expects that call's item to become Disconnected.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:52:45.01Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}"
                , 2);
            // ET 38 with Cause 122 for 36acfa5c on 3025's device key. It carries no DIds and no
            // FSCId.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:52:45.261Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\"},\"CId\":{\"CId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"SS\":3}"
                , 2);

            // Index 1 still holds 0681e30d, now Disconnected. The item stays in the inbox rather
            // than being removed at once.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[1].State == InboxItemState.Disconnected);
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[1].MessageID == "0681e30d-a78d-4f60-b5fc-f3b443681714");
            // Index 0, the 3568f56e item, must be Outbound again after OutboundHeld at 238. Only
            // its state is read here, not its MessageID.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].State == InboxItemState.Outbound);
            // fsAgent3's index 0 must be ANSWERED again, up from OnHold. Its MessageID is not
            // checked at this point.
            Assert.IsTrue(((Agent) fsAgent3).Inbox.Items[0].State == InboxItemState.ANSWERED);
            
            
            // Another ET 1 with Cause 123 for 0681e30d, now with FSCId set to the call id, about
            // 1.5 s after the one at 253.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:52:46.515Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"SS\":3}"
                , 2);
            // A third ET 1 for the same call, about half a second later, with FSCId empty again.
            // The test feeds the end event for this call three times in all.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:52:47.017Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}"
                , 2);
            // TransferringState Unknown for 36acfa5c. It is injected as one of a pair with the
            // notice that follows.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:52:47.0038134Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\"},\"CId\":{\"CId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\"},\"DIds\":[{\"DT\":3,\"Id\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}",
                2);
            // The same Unknown notice for 3568f56e, with the same timestamp and DId as the
            // previous one. Each of the two GUIDs gets its own notice.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:52:47.0038134Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\"},\"CId\":{\"CId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\"},\"DIds\":[{\"DT\":3,\"Id\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}"
                , 2);
            // ET 35 for 0681e30d on 3025. It includes a DT 1 entry with Id 4321 that no other
            // event in the test names.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:52:56.5308134Z\",\"ET\":35,\"Cause\":80,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":1,\"Id\":\"4321\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}"
                , 2);
            // ET 30 scoped to 3025's device with an empty call id. It is not tied to any of the
            // calls.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:52:59.2828134Z\",\"ET\":30,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}"
                , 2); 
            
            // After the events at 266 to 281 the states match the block at 262. Index 1 is no
            // longer read, so this block does not say whether the Disconnected item is still
            // present.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items[0].State == InboxItemState.Outbound);
            Assert.IsTrue(((Agent) fsAgent3).Inbox.Items[0].State == InboxItemState.ANSWERED);

            // ET 47 with DS 5 on the 36acfa5c and 3568f56e bridge, the last call event for
            // 3568f56e before the native end events.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:53:05.951\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\"},\"CId\":{\"CId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"4012\",\"CLID\":\"4012 4012\",\"DeviceCallid\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Jamie Field\",\"DeviceCallid\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"BridgeBId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}"
                , 2);
            // First of four native ET 1 events with Cause 105. Worked time: 13:53:06.0326147-04:00
            // is 17:53:06.0326147Z. For 30158 the DT 2 entry names 3025 here and 4012 in the next
            // event.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-05-01T13:53:06.0326147-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"30158\"},\"CId\":{\"CId\":\"30158\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"30158\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}"
                , 2);
            // Second event for 30158. Its DT 2 entry names 4012 itself, so each native call gets
            // one end event per side.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-05-01T13:53:06.1337813-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"30158\"},\"CId\":{\"CId\":\"30158\",\"DId\":\"4012\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"DIds\":[{\"DT\":5,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},{\"DT\":2,\"Id\":\"4012\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"}],\"FSCId\":\"30158\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}"
                , 2);
            // The same pattern for 30157, whose DT 2 entry names 2998 here.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-05-01T13:53:06.1337813-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"30157\"},\"CId\":{\"CId\":\"30157\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"30157\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}"
                , 2);
            // The last native end event. Its DT 2 entry names 3025, which completes the two events
            // for 30157.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-05-01T13:53:06.1337813-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"30157\"},\"CId\":{\"CId\":\"30157\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"30157\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}"
                , 2);
            // ET 37 with an empty call id and only a DId, with no CLD or DIds. It arrives about
            // five minutes after the native end events.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T17:58:06.1554757Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            // First of three ET 41 events with Cause 124, one for each GUID call id. Each event
            // has FSCId equal to its CId.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T18:00:47.5584757Z\",\"ET\":41,\"Cause\":124,\"CLD\":{\"GCId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\"},\"CId\":{\"CId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"36acfa5c-070f-479a-aa8d-54cc24a5fdc9\",\"SS\":3}"
                , 2);
            // The ET 41 event for 0681e30d carries 4012's device key in its DId and DPkey, where
            // the events at 253 and 266 for this call named 3025.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T18:00:47.8084757Z\",\"ET\":41,\"Cause\":124,\"CLD\":{\"GCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\"},\"CId\":{\"CId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"FSCId\":\"0681e30d-a78d-4f60-b5fc-f3b443681714\",\"SS\":3}"
                , 2);
            // The ET 41 event for 3568f56e on 4012. The count checks below run only after all
            // three of these events, so they do not show which event empties which inbox.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T18:00:47.8084757Z\",\"ET\":41,\"Cause\":124,\"CLD\":{\"GCId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\"},\"CId\":{\"CId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"FSCId\":\"3568f56e-5ad9-4cbe-912b-23491602d78c\",\"SS\":3}"
                , 2);

            // After the ET 41 events every item is gone, including the Disconnected 0681e30d item
            // that was still at index 1 in the block at 260.
            Assert.IsTrue(((Agent) fsAgent1).Inbox.Items.Count == 0);
            // fsAgent3 must also end with no items, although its last checked state, at 286, was
            // ANSWERED.
            Assert.IsTrue(((Agent) fsAgent3).Inbox.Items.Count == 0);

            // ET 23 for 3025's device with an empty call id, the counterpart of the ET 22 event
            // that opened the test for this device.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T18:02:53.2044757Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}"
                , 2);

            // The same ET 23 event for 4012, injected after the one for 3025, as the opening ET 22
            // events were.
            InjectConversationEvent(
                "{\"T\":\"2018-05-01T18:02:57.4664757Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4012@10.47.32.159\",\"DPkey\":\"3f3ce093-d199-4b59-9836-05b2b6c9c984\"},\"FSCId\":\"\",\"SS\":3}"
                , 2);

            // The final check, run after both closing device events, requires IsAllCallsFinished
            // to return true. The inbox counts above cover the agents' items, and this call covers
            // the calls as a whole.
            Assert.IsTrue(IsAllCallsFinished());
        }
    }


}

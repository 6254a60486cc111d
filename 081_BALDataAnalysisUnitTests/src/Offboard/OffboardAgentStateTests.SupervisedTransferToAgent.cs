/*
 * Replays a recorded supervised transfer as a fixed sequence of JSON conversation events and
 * checks, at set checkpoints, each agent's overriding state and inbox items. Setup registers a
 * node, two agents, a queue and a SIP endpoint under the same ids that the event strings name, so
 * the setup calls and the event text must be kept in step. Events are injected strictly in source
 * order, and each checkpoint depends on everything injected before it. The call is offered to and
 * answered by fsAgent1, put on hold, and consulted to fsAgent2. It then moves to fsAgent2, and
 * both agents are finally cleared.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using System;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    // Tests in this file:
    //
    // supervised transfer to agent, ensure the states and inbox items of both agents follow the transfer until all calls are cleared

    public partial class OffboardAgentStateTests : OffboardTesterBase
    {
        /// <summary>
        /// Stages, in order: the queued call is offered to fsAgent1, answered, then held. A consult
        /// leg rings and is answered at fsAgent2, the held call is bridged onto that leg, and then
        /// each side hangs up. Three CId strings carry the scenario: the first appears on the
        /// endpoint events, the second is the leg whose DId is 1020, and the third is the consult
        /// leg whose DT 5 entry is 4005. The comments below refer to them as the first, second and
        /// third CId.
        /// </summary>
        [Test]
        public void SupervisedTransferToAgent()
        {
            // Node number 2 is repeated as the second argument of every InjectConversationEvent
            // call and in AddSIPEndpoint, so changing it here means changing all of them. The
            // HostIP field in many events carries the same address string as is passed here.
            UseNodeAs(2, "10.47.26.24");

            // fsAgent2 gets id 4005 and fsAgent1 gets 4007. The events refer to the agents only
            // through these strings, as bare Id values, as DId values and inside sip: URIs, each
            // paired with its own DPkey or DevicePkey value. That pairing is repeated unchanged in
            // every event for that agent, so a new id here needs the same edit throughout the
            // event text.
            SetCurrentAgentAs(ref this.fsAgent2, "4005", "4005", "Pat", "Lindholm");
            // The agent fields are passed by ref, so SetCurrentAgentAs can assign the field
            // itself. That is why the assertions below can read fsAgent1 and fsAgent2 afterwards
            // without any other assignment in this method.
            SetCurrentAgentAs(ref this.fsAgent1, "4007", "4007", "Dana", "Ellis");
            // The queue id 3100 is the DId of the events that later tie the call to this queue. It
            // is also the Id of the DT 13 entries, and every customer-call inbox assertion expects
            // fsQueue1.PKey as its queue.
            UseQueueAs(this.fsQueue1, "3100", "3100");
            // Endpoint 8000 on node 2 is the DId of the first run of events, from the first CId's
            // creation through its CallDetail metadata, before the call reaches the queue.
            AddSIPEndpoint(2, "8000", "Main");

            // These two values are substituted into the DT 4 device entry of the early endpoint
            // events, calledNumber as its CLID and callingNumber as its Id. The inbox assertions
            // then expect calledNumber as ownerName and callingNumber as ownerPhone, so the two
            // variables link the injected data to the expected values.
            var calledNumber = "Casey Morgan";
            var callingNumber = "1020";
            // Each agent device gets an ET 22 event and then an ET 28 event before any call
            // exists. The second event lists the device in DIds and carries a GRP array, and both
            // agents receive the same three-entry GRP array. These events have an empty CId and no
            // DS field.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:17:34.0482646Z\",\"ET\":22,\"Cause\":120,\"CLD\":{{\"GCId\":\"\"}},\"CId\":{{\"CId\":\"\",\"DId\":\"sip:4007@10.47.32.159\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},\"FSCId\":\"\",\"SS\":3}}", 2);
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:17:34.0482646Z\",\"ET\":28,\"Cause\":120,\"CLD\":{{\"GCId\":\"\"}},\"CId\":{{\"CId\":\"\",\"DId\":\"sip:4007@10.47.32.159\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},\"DIds\":[{{\"DT\":3,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"b70efa5d-9706-477c-a776-61d4b4d07b94\",\"c0198bcb-c090-41b7-b438-a745623a1778\",\"17194b98-ffb8-4fb2-aa31-ba7a1971f749\"]}}", 2);

            // These are the same two events for 4005 with its own device key, sent after the 4007
            // pair. Until the consult leg, fsAgent2 sees only these events, which is why it stays
            // Available at the first three checkpoints.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:17:50.3872646Z\",\"ET\":22,\"Cause\":120,\"CLD\":{{\"GCId\":\"\"}},\"CId\":{{\"CId\":\"\",\"DId\":\"sip:4005@10.47.32.159\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},\"FSCId\":\"\",\"SS\":3}}", 2);
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:17:50.3872646Z\",\"ET\":28,\"Cause\":120,\"CLD\":{{\"GCId\":\"\"}},\"CId\":{{\"CId\":\"\",\"DId\":\"sip:4005@10.47.32.159\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},\"DIds\":[{{\"DT\":3,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"b70efa5d-9706-477c-a776-61d4b4d07b94\",\"c0198bcb-c090-41b7-b438-a745623a1778\",\"17194b98-ffb8-4fb2-aa31-ba7a1971f749\"]}}", 2);

            // In a $ string, doubled braces produce literal braces, and only {callingNumber} and
            // {calledNumber} are substituted. Moving text between a $ string and a plain string
            // means doubling or undoubling every brace. This first endpoint event for the first
            // CId has DS 1 and CD 1, and its DT 15 entry has an empty DeviceCallid.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:18:50.901\",\"ET\":21,\"Cause\":120,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}},\"DIds\":[{{\"DT\":4,\"Id\":\"{callingNumber}\",\"CLID\":\"{calledNumber}\",\"DeviceCallid\":\"\"}},{{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}},{{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"\"}},{{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}}", 2);
            // This event matches the one before except for ET 10 and DS 3, and the DT 15 entry now
            // carries the first CId as DeviceCallid. From here on that entry keeps the call id.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:18:50.901\",\"ET\":10,\"Cause\":120,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}},\"DIds\":[{{\"DT\":4,\"Id\":\"{callingNumber}\",\"CLID\":\"{calledNumber}\",\"DeviceCallid\":\"\"}},{{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}},{{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},{{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}}", 2);
            // This event has the same device list as the previous one but Cause 77 and an added
            // empty ConferenceID field.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:18:50.901\",\"Cause\":77,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}},\"DIds\":[{{\"DT\":4,\"Id\":\"{callingNumber}\",\"CLID\":\"{calledNumber}\",\"DeviceCallid\":\"\"}},{{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}},{{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},{{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}}", 2);
            // The ET 10, DS 3 event is repeated a fraction of a second later and is followed by ET
            // 6 with DS 16. The same ET 6 and DS 16 pairing appears again later for the second and
            // third CIds, just before fsAgent1 and then fsAgent2 turn busy.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:18:51.12\",\"ET\":10,\"Cause\":120,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}},\"DIds\":[{{\"DT\":4,\"Id\":\"{callingNumber}\",\"CLID\":\"{calledNumber}\",\"DeviceCallid\":\"\"}},{{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}},{{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},{{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}}", 2);
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:18:51.12\",\"ET\":6,\"Cause\":77,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}},\"DIds\":[{{\"DT\":4,\"Id\":\"{callingNumber}\",\"CLID\":\"{calledNumber}\",\"DeviceCallid\":\"\"}},{{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}},{{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},{{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}}", 2);


            // This string uses $ but has no placeholders, so its doubled braces are still required
            // for the escaping. ET 42 here and ET 43 after the queue events bracket the CallDetail
            // metadata series on endpoint 8000.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:18:51.12Z\",\"ET\":42,\"Cause\":120,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}},\"DIds\":[{{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}}", 2);
            // Each ET 36 event carries one CallDetail entry in MI whose CT value is an XML
            // fragment with a single element. In these plain strings, \\\" produces \" inside the
            // JSON, so the XML declaration's quotes stay escaped for the JSON parser.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:18:51.1499867Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>be8d79c1-64e9-4262-8827-01bfd66961f5</GlobalCallId>\"}],\"SS\":3}", 2);
            // The number and name elements in this series are literals, not interpolations.
            // Changing callingNumber or calledNumber alone therefore leaves these fragments out of
            // step with the device entries built from the variables.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:18:51.1509875Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>1020</PFANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-11T21:18:51.151988Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>1020</ANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-11T21:18:51.1539866Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>1020</PhoneNumber>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-11T21:18:51.1549867Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>8000</PFDNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-11T21:18:51.1559872Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>8000</DNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-11T21:18:51.1569865Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>be8d79c1-64e9-4262-8827-01bfd66961f5</TicketId>\"}],\"SS\":3}", 2);
            // These two caller-name elements repeat the text of calledNumber as a literal and
            // share one timestamp. The events are distinct only by their element name.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:18:51.1579866Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Casey Morgan</PFCALLERNAME>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-11T21:18:51.1579866Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Casey Morgan</CallerName>\"}],\"SS\":3}", 2);
            // PreviewUrl is the last element of the series and arrives about a quarter second
            // after the others.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:18:51.3989884Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PreviewUrl>Accueil</PreviewUrl>\"}],\"SS\":3}", 2);


            // These are the first events whose DId is the queue's 3100, with a SiteId added. The
            // ET 10 event still lists 8000 as the DT 5 device, and the ET 12 event replaces it
            // with 3100 and adds IsACD true. Every later event of the first, second and third CIds
            // that lists a DT 5 or DT 9 device also carries IsACD true, apart from the third CId's
            // own ring, answer and teardown events.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:18:51.66\",\"ET\":10,\"Cause\":120,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"3100\",\"DPkey\":\"ca3964ea-2560-420e-9ad4-ae15696985ed\"}},\"DIds\":[{{\"DT\":4,\"Id\":\"1020\",\"CLID\":\"Casey Morgan\",\"DeviceCallid\":\"\"}},{{\"DT\":5,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}},{{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},{{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\",\"SiteId\":\"d592d159-891a-4184-aa8f-e10995a4270c\"}}", 2);
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:18:51.66\",\"ET\":12,\"Cause\":103,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"3100\",\"DPkey\":\"ca3964ea-2560-420e-9ad4-ae15696985ed\"}},\"DIds\":[{{\"DT\":4,\"Id\":\"1020\",\"CLID\":\"Casey Morgan\",\"DeviceCallid\":\"\"}},{{\"DT\":5,\"Id\":\"3100\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DevicePkey\":\"ca3964ea-2560-420e-9ad4-ae15696985ed\"}},{{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},{{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\",\"SiteId\":\"d592d159-891a-4184-aa8f-e10995a4270c\"}}", 2);

            // ET 43 closes the run of events on endpoint 8000 before the queue-side events
            // continue.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:18:51.91Z\",\"ET\":43,\"Cause\":120,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}},\"DIds\":[{{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}}", 2);
            // This event holds two identical DT 13 entries for 3100, and FSCId is set to the first
            // CId where earlier events left it empty.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:18:52.919Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"3100\",\"DPkey\":\"ca3964ea-2560-420e-9ad4-ae15696985ed\"},\"DIds\":[{\"DT\":13,\"Id\":\"3100\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ca3964ea-2560-420e-9ad4-ae15696985ed\"},{\"DT\":13,\"Id\":\"3100\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ca3964ea-2560-420e-9ad4-ae15696985ed\"}],\"FSCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"SS\":3}", 2);

            // This ET 9 event is keyed to 4007's sip device under the first CId, and its DIds name
            // 9000 and 1020. It is the first call event that concerns fsAgent1.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:18:53.667Z\",\"ET\":9,\"Cause\":77,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"sip:4007@10.47.32.159\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},\"DIds\":[{{\"DT\":9,\"Id\":\"9000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}},{{\"DT\":4,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}],\"FSCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"SS\":3}}", 2);
            // The ET 3 event lists the queue 3100 as DT 13 next to 4007 as DT 5, placing the queue
            // and fsAgent1's device in one event before the agent leg is created.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:18:53.917Z\",\"ET\":3,\"Cause\":39,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"3100\",\"DPkey\":\"ca3964ea-2560-420e-9ad4-ae15696985ed\"}},\"DIds\":[{{\"DT\":13,\"Id\":\"3100\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ca3964ea-2560-420e-9ad4-ae15696985ed\"}},{{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}}],\"FSCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"SS\":3}}", 2);

            // The second CId begins here with DId 1020 and CD 2. Its DT 4 entry carries the first
            // CId as DeviceCallid and its DT 5 entry is 4007 with the second CId, which ties the
            // new leg to the queued call. The DT 5 and DT 9 CLID is the literal "Outbound Call" at
            // DS 1.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:18:54.36\",\"ET\":21,\"Cause\":120,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DId\":\"1020\"}},\"DIds\":[{{\"DT\":4,\"Id\":\"1020\",\"CLID\":\"Casey Morgan\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},{{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},{{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"\"}},{{\"DT\":9,\"Id\":\"4007\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\",\"SiteId\":\"d592d159-891a-4184-aa8f-e10995a4270c\"}}", 2);
            // This ET 10 event at DS 3 repeats the second CId's device list, with the DT 5 and DT
            // 9 CLID changed from the literal to a name.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:18:54.5\",\"ET\":10,\"Cause\":120,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DId\":\"1020\"}},\"DIds\":[{{\"DT\":4,\"Id\":\"1020\",\"CLID\":\"Casey Morgan\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},{{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"Jordan Pike\",\"DeviceCallid\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},{{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"\"}},{{\"DT\":9,\"Id\":\"4007\",\"CLID\":\"Jordan Pike\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\",\"SiteId\":\"d592d159-891a-4184-aa8f-e10995a4270c\"}}", 2);

            // First checkpoint, after the agent leg is created and before any answer. fsAgent1
            // must be CallOffered while fsAgent2, which has had no call events, is still
            // Available.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.CallOffered);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Available);
            // Items[0] must already exist, so this checks that the offered call produced the first
            // inbox item for fsAgent1. Its owner fields come from fsAgent1, its name and phone
            // from calledNumber and callingNumber, and its queue from fsQueue1.
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(fsAgent1.Inbox.Items[0],
                state: InboxItemState.Notified,

                ownerDeviceKey: fsAgent1.Name,
                ownerDeviceId: fsAgent1.ID,
                ownerName: calledNumber,
                ownerPhone: callingNumber,

                queue: fsQueue1.PKey,
                priority: 0,
                missed: false
                );

            // IsNative events use short numeric ids in place of the CId strings: 14546 on 4007's
            // events and 14547 on 4005's. Their timestamps carry a -05:00 offset instead of UTC.
            // For example, 16:18:54.5533599-05:00 is 21:18:54.5533599Z, which falls between the ET
            // 10 at 21:18:54.5 and the ET 6 at 21:19:04.82, so the injection order matches the
            // timeline.
            InjectConversationEvent($"{{\"IsNative\":true,\"T\":\"2018-02-11T16:18:54.5533599-05:00\",\"ET\":4,\"Cause\":77,\"CLD\":{{\"GCId\":\"14546\"}},\"CId\":{{\"CId\":\"14546\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},\"DIds\":[{{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},{{\"DT\":3,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},{{\"DT\":4,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}],\"FSCId\":\"14546\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}}", 2);

            // ET 6 at DS 16 on the second CId, the same pairing the first CId received on the
            // endpoint. It is the only event between the Notified checkpoint and the ACTIVE one.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:04.82\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DId\":\"1020\"},\"DIds\":[{\"DT\":4,\"Id\":\"1020\",\"CLID\":\"Casey Morgan\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"Jordan Pike\",\"DeviceCallid\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4007\",\"CLID\":\"Jordan Pike\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\",\"SiteId\":\"d592d159-891a-4184-aa8f-e10995a4270c\"}", 2);

            // The item keeps every field from the offer, and only its state moves from Notified to
            // ACTIVE. This shows that the answer updates the existing first item rather than
            // adding a second one, though the count is not asserted here.
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(fsAgent1.Inbox.Items[0],
                state: InboxItemState.ACTIVE,

                ownerDeviceKey: fsAgent1.Name,
                ownerDeviceId: fsAgent1.ID,
                ownerName: calledNumber,
                ownerPhone: callingNumber,

                queue: fsQueue1.PKey,
                priority: 0,
                missed: false
                );
            // fsAgent1 is Busy here, where later the same ET 6 and DS 16 pairing on the third CId,
            // whose events have no IsACD field, leaves fsAgent2 BusyNonACD.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Busy);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Available);

            // ET 46 at DS 15 carries BridgeAId set to the first CId and BridgeBId set to the
            // second CId. The CLID values of the DT 4 and DT 5 entries are swapped relative to the
            // previous events for the second CId.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:04.84\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"DIds\":[{\"DT\":4,\"Id\":\"1020\",\"CLID\":\"Jordan Pike\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"Casey Morgan\",\"DeviceCallid\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},{\"DT\":9,\"Id\":\"4007\",\"CLID\":\"Casey Morgan\",\"DeviceCallid\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"BridgeBId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\",\"SiteId\":\"d592d159-891a-4184-aa8f-e10995a4270c\"}", 2);
            // This is the IsNative ET 6 for 14546, following the ET 4 that preceded the answer.
            InjectConversationEvent($"{{\"IsNative\":true,\"T\":\"2018-02-11T16:19:04.9784335-05:00\",\"ET\":6,\"Cause\":77,\"CLD\":{{\"GCId\":\"14546\"}},\"CId\":{{\"CId\":\"14546\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},\"DIds\":[{{\"DT\":9,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},{{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},{{\"DT\":4,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}],\"FSCId\":\"14546\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}}", 2);

            // A TransferringState of TransferWaiting arrives under the second CId, used here as
            // GCId, as DId and as the DT 3 Id. This is unlike the earlier metadata events, which
            // are keyed to endpoint 8000.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:15.8485061Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"},\"CId\":{\"CId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"},\"DIds\":[{\"DT\":3,\"Id\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferWaiting</TransferringState>\"}],\"SS\":3}", 2);
            // This ET 47 event at DS 14 has an empty DId and empty Ids on its DT 5 and DT 9
            // entries, while keeping the bridge ids of the ET 46 event.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:19:16.101\",\"ET\":47,\"Cause\":120,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DId\":\"\"}},\"DIds\":[{{\"DT\":4,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},{{\"DT\":5,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"}},{{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},{{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"}}],\"DS\":14,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"BridgeBId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}}", 2);
            // ET 8 at DS 6 on the first CId at 4007, with the second CId as the DT 5 DeviceCallid
            // and an added ConferenceID field. After this event fsAgent1 is on hold.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:19:16.101\",\"ET\":8,\"Cause\":120,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},\"DIds\":[{{\"DT\":4,\"Id\":\"1020\",\"CLID\":\"Casey Morgan\",\"DeviceCallid\":\"\"}},{{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"Jordan Pike\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},{{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},{{\"DT\":9,\"Id\":\"4007\",\"CLID\":\"Jordan Pike\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}}],\"DS\":6,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}}", 2);

            // Hold checkpoint. The state becomes CallOnHold, and fsAgent2 remains Available
            // because no event has named 4005 since setup.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.CallOnHold);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Available);
            // The same first inbox item is now HOLDING, with owner, caller and queue fields
            // unchanged from the offer.
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(fsAgent1.Inbox.Items[0],
                state: InboxItemState.HOLDING,

                ownerDeviceKey: fsAgent1.Name,
                ownerDeviceId: fsAgent1.ID,
                ownerName: calledNumber,
                ownerPhone: callingNumber,

                queue: fsQueue1.PKey,
                priority: 0,
                missed: false
                );

            // The third CId starts the consult leg. Its DT 4 entry is 4007 with the second CId as
            // DeviceCallid, and its DT 5 entry is 4005 with the third CId, at DS 1 and CD 2.
            // Unlike the second CId's events there is no IsACD field, and the DT 15 entry is 4007
            // instead of 1020.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:16.621\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\"},\"CId\":{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"DIds\":[{\"DT\":4,\"Id\":\"4007\",\"CLID\":\"Dana Kowal\",\"DeviceCallid\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":15,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);
            // This IsNative ET 4 for 14547 is the 4005 counterpart of the ET 4 that 14546 received
            // before fsAgent1 answered.
            InjectConversationEvent($"{{\"IsNative\":true,\"T\":\"2018-02-11T16:19:16.7545122-05:00\",\"ET\":4,\"Cause\":77,\"CLD\":{{\"GCId\":\"14547\"}},\"CId\":{{\"CId\":\"14547\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},\"DIds\":[{{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},{{\"DT\":3,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},{{\"DT\":4,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}}],\"FSCId\":\"14547\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}}", 2);

            // Consult-ringing checkpoint. fsAgent1 stays CallOnHold while fsAgent2 becomes
            // CallRinging.
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.CallOnHold);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.CallRinging);
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(fsAgent1.Inbox.Items[0],
                state: InboxItemState.HOLDING,

                ownerDeviceKey: fsAgent1.Name,
                ownerDeviceId: fsAgent1.ID,
                ownerName: calledNumber,
                ownerPhone: callingNumber,

                queue: fsQueue1.PKey,
                priority: 0,
                missed: false
                );
            // fsAgent2's consult item is Supervising, and its ownerName and ownerPhone are
            // fsAgent1's Name and ID rather than the caller's values. The queue is Guid.Empty, so
            // the consult leg is not attached to fsQueue1.
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(fsAgent2.Inbox.Items[0],
                state: InboxItemState.Supervising,

                ownerDeviceKey: fsAgent2.Name,
                ownerDeviceId: fsAgent2.ID,
                ownerName: fsAgent1.Name,
                ownerPhone: fsAgent1.ID,

                queue: Guid.Empty,
                priority: 0,
                missed: false
                );

            // ET 10 at DS 3 on the third CId, with the DT 5 and DT 9 CLID changed from the
            // "Outbound Call" literal to a name, as happened for the second CId.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:19:16.941\",\"ET\":10,\"Cause\":120,\"CLD\":{{\"GCId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\"}},\"CId\":{{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},\"DIds\":[{{\"DT\":4,\"Id\":\"4007\",\"CLID\":\"Dana Kowal\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},{{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Robin Hale\",\"DeviceCallid\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},{{\"DT\":15,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},{{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Robin Hale\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}}", 2);

            // fsAgent1 now holds two items and fsAgent2 one. Only Items[0] is checked field by
            // field below, so the assertions require the held caller item to remain first in
            // fsAgent1's inbox.
            Assert.AreEqual(fsAgent1.Inbox.Items.Count, 2);
            Assert.AreEqual(fsAgent2.Inbox.Items.Count, 1);
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.CallOnHold);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.CallRinging);
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(fsAgent1.Inbox.Items[0],
                state: InboxItemState.HOLDING,

                ownerDeviceKey: fsAgent1.Name,
                ownerDeviceId: fsAgent1.ID,
                ownerName: calledNumber,
                ownerPhone: callingNumber,

                queue: fsQueue1.PKey,
                priority: 0,
                missed: false
                );
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(fsAgent2.Inbox.Items[0],
                state: InboxItemState.Supervising,

                ownerDeviceKey: fsAgent2.Name,
                ownerDeviceId: fsAgent2.ID,
                ownerName: fsAgent1.Name,
                ownerPhone: fsAgent1.ID,

                queue: Guid.Empty,
                priority: 0,
                missed: false
                );

            // A TransferringState of TransferRinging is keyed with the third CId as GCId but the
            // second CId as DId and DT 3 Id.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:17.1035145Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\"},\"CId\":{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"},\"DIds\":[{\"DT\":3,\"Id\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferRinging</TransferringState>\"}],\"SS\":3}", 2);
            // ET 6 at DS 16 on the third CId. After this fsAgent2 is busy on the consult leg,
            // while the held caller stays with fsAgent1.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:23.221\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\"},\"CId\":{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"DIds\":[{\"DT\":4,\"Id\":\"4007\",\"CLID\":\"Dana Kowal\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Robin Hale\",\"DeviceCallid\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":15,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Robin Hale\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);
            // Consult-answered checkpoint. The counts are unchanged at 2 and 1, fsAgent1 is still
            // CallOnHold, and fsAgent2 is BusyNonACD.
            Assert.AreEqual(fsAgent1.Inbox.Items.Count, 2);
            Assert.AreEqual(fsAgent2.Inbox.Items.Count, 1);
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.CallOnHold);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.BusyNonACD);
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(fsAgent1.Inbox.Items[0],
                state: InboxItemState.HOLDING,

                ownerDeviceKey: fsAgent1.Name,
                ownerDeviceId: fsAgent1.ID,
                ownerName: calledNumber,
                ownerPhone: callingNumber,

                queue: fsQueue1.PKey,
                priority: 0,
                missed: false
                );
            // fsAgent2's consult item moves from Supervising to WAITING, with the same owner
            // fields and the same Guid.Empty queue.
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(fsAgent2.Inbox.Items[0],
                state: InboxItemState.WAITING,

                ownerDeviceKey: fsAgent2.Name,
                ownerDeviceId: fsAgent2.ID,
                ownerName: fsAgent1.Name,
                ownerPhone: fsAgent1.ID,

                queue: Guid.Empty,
                priority: 0,
                missed: false
                );

            // Two TransferAnswered events are sent that differ only in timestamp, so the sequence
            // includes a duplicate of this metadata.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:23.3755577Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\"},\"CId\":{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"},\"DIds\":[{\"DT\":3,\"Id\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:23.3775571Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\"},\"CId\":{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"},\"DIds\":[{\"DT\":3,\"Id\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);
            // ET 46 at DS 9 bridges the second CId (BridgeAId) with the third (BridgeBId), and CLD
            // GCId now holds the second CId rather than the third. The DT 15 entry returns to 1020
            // and IsACD true is present.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:23.401\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"},\"CId\":{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},\"DIds\":[{\"DT\":4,\"Id\":\"4007\",\"CLID\":\"Dana Kowal\",\"DeviceCallid\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Robin Hale\",\"DeviceCallid\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Robin Hale\",\"DeviceCallid\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"BridgeBId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}", 2);
            // This is the IsNative ET 6 for 14547, mirroring the one 14546 received after its
            // answer.
            InjectConversationEvent($"{{\"IsNative\":true,\"T\":\"2018-02-11T16:19:23.545558-05:00\",\"ET\":6,\"Cause\":77,\"CLD\":{{\"GCId\":\"14547\"}},\"CId\":{{\"CId\":\"14547\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},\"DIds\":[{{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},{{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},{{\"DT\":4,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}}],\"FSCId\":\"14547\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}}", 2);

            // TransferAnswered is sent again, keyed by the second CId for GCId, CId and DId.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:25.1335701Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"},\"CId\":{\"CId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"},\"DIds\":[{\"DT\":3,\"Id\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);
            // ET 47 at DS 5 is sent on the same two-leg bridge as the ET 46 event above.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:19:39.801\",\"ET\":47,\"Cause\":120,\"CLD\":{{\"GCId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"}},\"CId\":{{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},\"DIds\":[{{\"DT\":4,\"Id\":\"4007\",\"CLID\":\"Dana Kowal\",\"DeviceCallid\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},{{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Robin Hale\",\"DeviceCallid\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},{{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"\"}},{{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Robin Hale\",\"DeviceCallid\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"BridgeBId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}}", 2);

            // A further TransferAnswered repeat for the second CId arrives about fourteen seconds
            // later.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:39.9906706Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"},\"CId\":{\"CId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"},\"DIds\":[{\"DT\":3,\"Id\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}", 2);
            // Two IsNative ET 1 events with Cause 105 for 14546 share one timestamp and differ
            // only in the Id of their DT 2 entry, 1020 in the first and 4007 in the second.
            InjectConversationEvent($"{{\"IsNative\":true,\"T\":\"2018-02-11T16:19:40.0966724-05:00\",\"ET\":1,\"Cause\":105,\"CLD\":{{\"GCId\":\"14546\"}},\"CId\":{{\"CId\":\"14546\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},\"DIds\":[{{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},{{\"DT\":2,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"\"}}],\"FSCId\":\"14546\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}}", 2);
            InjectConversationEvent($"{{\"IsNative\":true,\"T\":\"2018-02-11T16:19:40.0966724-05:00\",\"ET\":1,\"Cause\":105,\"CLD\":{{\"GCId\":\"14546\"}},\"CId\":{{\"CId\":\"14546\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},\"DIds\":[{{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},{{\"DT\":2,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}}],\"FSCId\":\"14546\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}}", 2);

            // ET 46 with Cause 116 and DS 15 bridges the first CId (BridgeAId) with the third
            // (BridgeBId), now with 4005 as the DT 5 device. This event alone carries SPNE true.
            // It places the caller's call and fsAgent2's leg in one bridge.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:19:40.361\",\"ET\":46,\"Cause\":116,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},\"DIds\":[{{\"DT\":4,\"Id\":\"1020\",\"CLID\":\"Casey Morgan\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},{{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Jordan Pike\",\"DeviceCallid\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},{{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},{{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Jordan Pike\",\"DeviceCallid\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"BridgeBId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\",\"SPNE\":true}}", 2);
            // ET 15 with Cause 116 on the first CId lists 4007 as DT 16. The following ET 9 with
            // Cause 1 on the third CId lists the caller's 1020 as DT 8 beside 4005 as DT 3.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:42.159Z\",\"ET\":15,\"Cause\":116,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"DIds\":[{\"DT\":16,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:42.159Z\",\"ET\":9,\"Cause\":1,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"sip:4005@10.47.32.159\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},\"DIds\":[{\"DT\":8,\"Id\":\"1020\",\"CLID\":\"Casey Morgan\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},{\"DT\":3,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}],\"FSCId\":\"\",\"SS\":3}", 2);

            // Four ET 1 events with Cause 123 are sent on 4007's sip device, one for the third
            // CId, one for the first, and two for the second. The last two differ only in that
            // FSCId is set in one and empty in the other.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:42.159Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\"},\"CId\":{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"sip:4007@10.47.32.159\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"FSCId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:42.159Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"sip:4007@10.47.32.159\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"FSCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:42.159Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"},\"CId\":{\"CId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DId\":\"sip:4007@10.47.32.159\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"FSCId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:42.159Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"},\"CId\":{\"CId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"DId\":\"sip:4007@10.47.32.159\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"FSCId\":\"\",\"SS\":3}", 2);

            // These TransferringState Unknown events carry timestamps earlier than the Cause 123
            // events injected just before them. They are fed in source order, not T order. The
            // first and third are identical apart from a millisecond in T.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:42.0466853Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:42.0466853Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\"},\"CId\":{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"},\"DIds\":[{\"DT\":3,\"Id\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:42.0476842Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);
            // ET 38 with Cause 122 on the third CId at 4007's sip device is the last event before
            // the transfer checkpoint.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:42.2986842Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\"},\"CId\":{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"sip:4007@10.47.32.159\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"SS\":3}", 2);

            // Transfer-complete checkpoint. fsAgent1 drops to one item and is in WrapUp, while
            // fsAgent2 keeps one item and is Busy.
            Assert.AreEqual(fsAgent1.Inbox.Items.Count, 1);
            Assert.AreEqual(fsAgent2.Inbox.Items.Count, 1);
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.WrapUp);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Busy);

            // fsAgent1's remaining item is Completed, but its ownerDeviceKey and ownerDeviceId are
            // now fsAgent2's. Ownership has moved to fsAgent2 while the item stays in fsAgent1's
            // inbox, still with the caller's details and fsQueue1.
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(fsAgent1.Inbox.Items[0],
                state: InboxItemState.Completed,

                ownerDeviceKey: fsAgent2.Name,
                ownerDeviceId: fsAgent2.ID,
                ownerName: calledNumber,
                ownerPhone: callingNumber,

                queue: fsQueue1.PKey,
                priority: 0,
                missed: false
                );

            // fsAgent2's single item is now ACTIVE with the caller's name, phone and fsQueue1's
            // key. Before the transfer it held fsAgent1's Name and ID with an empty queue, and the
            // count stayed at 1 throughout.
            jaltaRen.UnitTests.Common.Helper.AssertInboxItem(fsAgent2.Inbox.Items[0],
                state: InboxItemState.ACTIVE,

                ownerDeviceKey: fsAgent2.Name,
                ownerDeviceId: fsAgent2.ID,
                ownerName: calledNumber,
                ownerPhone: callingNumber,

                queue: fsQueue1.PKey,
                priority: 0,
                missed: false
                );

            // IsNative ET 1 with Cause 18 for 14546, and ET 35 and ET 38 with Cause 123 on the
            // third CId at 4007. These are the last events naming fsAgent1's device, and they end
            // its wrap-up.
            InjectConversationEvent($"{{\"IsNative\":true,\"T\":\"2018-02-11T16:19:42.6346897-05:00\",\"ET\":1,\"Cause\":18,\"CLD\":{{\"GCId\":\"14546\"}},\"CId\":{{\"CId\":\"14546\",\"DId\":\"4007\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},\"DIds\":[{{\"DT\":5,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}},{{\"DT\":2,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}}],\"FSCId\":\"14546\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}}", 2);
            // The DT 1 entry's Id is a literal that appears nowhere else in this test.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:50.4216897Z\",\"ET\":35,\"Cause\":80,\"CLD\":{\"GCId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\"},\"CId\":{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"sip:4007@10.47.32.159\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"DIds\":[{\"DT\":3,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},{\"DT\":1,\"Id\":\"638017\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-11T21:19:50.6666897Z\",\"ET\":38,\"Cause\":123,\"CLD\":{\"GCId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\"},\"CId\":{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"sip:4007@10.47.32.159\",\"DPkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"},\"SS\":3}", 2);

            // fsAgent1 is cleared to zero items and Available. fsAgent2 still has its one item,
            // and its state is not asserted at this point.
            Assert.AreEqual(fsAgent1.Inbox.Items.Count, 0);
            Assert.AreEqual(fsAgent2.Inbox.Items.Count, 1);
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Available);

            // ET 47 at DS 5 on the bridge of the first and third CIds, with the DT 4 CLID now
            // differing from calledNumber's text. This starts fsAgent2's teardown.
            InjectConversationEvent($"{{\"T\":\"2018-02-11T21:20:11.781\",\"ET\":47,\"Cause\":120,\"CLD\":{{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},\"CId\":{{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},\"DIds\":[{{\"DT\":4,\"Id\":\"1020\",\"CLID\":\"Dana Kowal\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},{{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"Jordan Pike\",\"DeviceCallid\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},{{\"DT\":15,\"Id\":\"1020\",\"CLID\":\"\",\"DeviceCallid\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"}},{{\"DT\":9,\"Id\":\"4005\",\"CLID\":\"Jordan Pike\",\"DeviceCallid\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"BridgeBId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"SMACId\":\"\",\"HostIP\":\"10.47.26.24\"}}", 2);
            // ET 15 with Cause 127 lists 4005 twice, as DT 16 and as DT 17.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:20:12.032Z\",\"ET\":15,\"Cause\":127,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},\"DIds\":[{\"DT\":16,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"},{\"DT\":17,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}],\"FSCId\":\"\",\"SS\":3}", 2);

            // The Unknown TransferringState is sent once more for the third CId and for endpoint
            // 8000.
            InjectConversationEvent("{\"T\":\"2018-02-11T21:20:11.9638884Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\"},\"CId\":{\"CId\":\"6ea4e8b3-204f-4128-89b5-9bff5b2bddd8\",\"DId\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\"},\"DIds\":[{\"DT\":3,\"Id\":\"841f8b52-4bc6-444d-a81d-eb6add4b4538\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-11T21:20:11.9658885Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\"},\"CId\":{\"CId\":\"be8d79c1-64e9-4262-8827-01bfd66961f5\",\"DId\":\"8000\",\"DPkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"},\"DIds\":[{\"DT\":3,\"Id\":\"8000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"5f736078-d70b-4a3a-9a14-149652663e72\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}", 2);

            // Two IsNative ET 1 events with Cause 105 for 14547 share one timestamp and differ
            // only in the DT 2 entry, 4007 then 4005. This mirrors the pair that closed 14546.
            InjectConversationEvent($"{{\"IsNative\":true,\"T\":\"2018-02-11T16:20:12.3608923-05:00\",\"ET\":1,\"Cause\":105,\"CLD\":{{\"GCId\":\"14547\"}},\"CId\":{{\"CId\":\"14547\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},\"DIds\":[{{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},{{\"DT\":2,\"Id\":\"4007\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"66ae9acc-39ae-4026-b487-8a7561e5ef1d\"}}],\"FSCId\":\"14547\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}}", 2);
            InjectConversationEvent($"{{\"IsNative\":true,\"T\":\"2018-02-11T16:20:12.3608923-05:00\",\"ET\":1,\"Cause\":105,\"CLD\":{{\"GCId\":\"14547\"}},\"CId\":{{\"CId\":\"14547\",\"DId\":\"4005\",\"DPkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},\"DIds\":[{{\"DT\":5,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}},{{\"DT\":2,\"Id\":\"4005\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"c726fd09-6a75-4dee-9a21-16b2b165f9e7\"}}],\"FSCId\":\"14547\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}}", 2);

            // Final checkpoint. Both inboxes are empty, both agents are Available, and
            // IsAllCallsFinished must report no call left open.
            Assert.AreEqual(fsAgent1.Inbox.Items.Count, 0);
            Assert.AreEqual(fsAgent2.Inbox.Items.Count, 0);
            Assert.AreEqual(fsAgent1.GetOverridingState(), AgentStates.Available);
            Assert.AreEqual(fsAgent2.GetOverridingState(), AgentStates.Available);

            // ensure all calls were cleared
            Assert.AreEqual(true, IsAllCallsFinished());

        }
    }
}

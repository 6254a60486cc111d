/*
 * Replays a recorded sequence of telephony conversation events, each given as a JSON string,
 * through InjectConversationEvent. At set points it checks the overriding state and inbox items of
 * the fixture's agents fsAgent1 and fsAgent4. The stream has two hops. A call from device 5902 to
 * 20000 reaches sip:2000 through group 9001, and a new leg from 2000 then carries a second global
 * call through 20001 to sip:2004 through group 9003. Each assertion reads state built up by every
 * earlier injection, so events must keep their order and no assertion can move across an
 * injection. The closing checks read queue totals from fsQueue1 and fsQueue2 and shift-day totals
 * from both agents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    [TestFixture]
    public partial class AgnTransferTests : OffboardTesterBase
    {
        // Consult transfer from FS, to DMCC
        [Test]
        [Ignore("")]
        public void AcdAgentConsultCallToQueueCustomerAbandons()
        {
            // Opens the stream with an event that has an empty CId and only a device id. A second
            // ET 37 event with a different device id closes the stream just before the totals are
            // read.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:36:39.771858Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}");
            // Each SIP device used later first gets an ET 22 event and then an ET 28 event, both
            // sharing one T value. The ET 28 event adds a DIds entry of DT 3 for the device and a
            // GRP list of its groups. For sip:2000 that list is just 9001.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:37:34.137858Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}");
            // The GRP value 9001 here is the same group id that the ET 9 event for sip:2000 names
            // once the first call reaches that device.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:37:34.137858Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"9001\"]}");

            // Same setup pair as for sip:2000, sent a few seconds later for sip:2004, the device
            // that the second hop reaches.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:37:39.294858Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2004@10.47.32.159\"},\"FSCId\":\"\",\"SS\":3}");
            // This device lists two groups, 9003 and 9007. Only 9003 is later named in a DIds
            // entry of the call events, so 9007 is never named in any call event here.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:37:39.294858Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:2004@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2004@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"9003\",\"9007\"]}");
          
            // DMCC
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.208\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // Repeats the preceding ET 21 event for the same CId and device list, with DS changed
            // from 1 to 3. The CLD.GCId and the CId values are equal on all of this call's events
            // until a second call id shows up.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.208\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // The only event in the stream with no ET key. Otherwise it matches the event before
            // it, except that it adds an empty ConferenceID and uses Cause 77 instead of 120.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.208\",\"Cause\":77,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\",\"ConferenceID\":\"\"}");
            // Same T as the ET 6 event after it. DS steps to 4, so this call's DS values so far
            // run 1, 3 and 4 before reaching 5.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.288\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // This ET 6 event lists DIds in a different order: DT 5 comes first and DT 4 second.
            // It adds a DT 16 entry whose Id is empty and drops the DT 9 entry. The two later ET 6
            // events fill the DT 16 Id with 20000 and 20001.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.288\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":16,\"Id\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"}],\"DS\":5,\"CD\":1,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");
            // Same payload as the ET 10 event two steps up, but with DS 5 instead of 4, at the
            // same T as the ET 6 event.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.288\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // DS goes back from 5 to 3 here, and the next event sets it to 5 again. Nothing else
            // changes apart from T, so the analyser receives a repeated DS sequence for one call.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.327\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.327\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // Starts a run of nine ET 36 events for this call. Each has one MI item with CTSt
            // CallDetail, whose CT holds a single XML element. The C# literal sequence
            // backslash-backslash-backslash-quote becomes a backslash and a quote in the string,
            // and JSON parsing turns that into a plain quote inside the XML text.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.3501828Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>baf23186-dbae-4fcb-97c3-67a57891eb0d</GlobalCallId>\"}],\"SS\":3}");
            // PFANI and ANI, sent as separate events, both carry 5902, which matches the DT 4 Id
            // in this call's device events.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.3501828Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>5902</PFANI>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.3511335Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>5902</ANI>\"}],\"SS\":3}");
            // PFDNIS and DNIS both carry 20000, the same value as the CId.DId and the DT 3 Id of
            // these ET 36 events.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.3511335Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>20000</PFDNIS>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.360132Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>20000</DNIS>\"}],\"SS\":3}");
            // GlobalCallId, CallID and TicketId each repeat the CId value of this call in their CT
            // element, so none of the nine elements introduces a new call id.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.361135Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallID>baf23186-dbae-4fcb-97c3-67a57891eb0d</CallID>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.3621319Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>baf23186-dbae-4fcb-97c3-67a57891eb0d</TicketId>\"}],\"SS\":3}");
            // PFCALLERNAME and CallerName both carry the same CLID text as the DT 4 entry in this
            // call's device events.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.3621319Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>R.Moore</PFCALLERNAME>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:39.3631327Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":3,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>R.Moore</CallerName>\"}],\"SS\":3}");

            // ET 12 with Cause 103 and DS 5 starts a new step for this call. It is followed by two
            // short events that carry only a DT 13 entry for 20000.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:45.328\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":5,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\",\"ConferenceID\":\"\"}");
            // Unlike the device setup events at the top, the short-form events for this call now
            // set FSCId equal to its global call id. From here on, the FS-side events for the call
            // can be matched through FSCId.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:45.3951327Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"SS\":3}");
            // Same as the event before it apart from a T value a quarter second later, so the
            // analyser receives this ET 12 event twice for one call.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:45.6451327Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"SS\":3}");
            // The first event that puts a group id, 9001 in a DT 9 entry, next to this call's
            // FSCId. It is sent for sip:2000, the device whose setup event listed that group.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:46.1471327Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"sip:2000@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2000@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"9001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"SS\":3}");
            // The DT 5 Id now holds a path-style value that embeds 20000 and a host, where earlier
            // events had plain 20000. The CId.DId here is sip:2000 with no host part, while the
            // two events after it go back to 20000.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:46.208\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"sip:2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // Same payload as the event before it apart from CId.DId and DS. DS is 5 here and 7 in
            // the next one, all at one T value.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:46.208\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:46.208\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":7,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

            // A new CId appears with DId 5902 and CD 2, while CLD.GCId still holds the first
            // call's id. Its DT 5 and DT 9 entries name device 2000, and their DeviceCallid points
            // back to the first call. This is how the new leg is tied to the original call.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:46.208\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // DS moves from 1 to 3 on the new leg, and the CLID of the DT 5 and DT 9 entries
            // changes to a display name. The override check that follows reads state after this
            // event.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:46.348\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

            // Check overrides
            Assert.AreEqual(AgentStates.TransferInitiated, fsAgent1.GetOverridingState());
            // Two CId values have now appeared, but the test expects fsAgent1 to hold just one
            // inbox item at this point.
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);

            // DMCC
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:46.599Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":13,\"Id\":\"20000\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"SS\":3}");

            // ET 6 on the first call, with DId 2000. Its DT 16 entry now has Id 20000 and a
            // DeviceCallid pointing to the new leg. This is the event that moves fsAgent1 into the
            // state asserted next.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:49.047\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":16,\"Id\":\"20000\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");

            // Between the previous check and this one, only the ET 3 event with Cause 39 and this
            // ET 6 event were injected. Together they change the override from TransferInitiated
            // to Interflowed.
            Assert.AreEqual(AgentStates.Interflowed, fsAgent1.GetOverridingState());
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            // The count is asserted before Items[0] is indexed. A wrong count therefore fails with
            // a clear message instead of an index exception.
            Assert.AreEqual(InboxItemState.Interflowed, fsAgent1.Inbox.Items[0].State);

            // DMCC
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:49.047\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"5902\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            
            // The first call's DT 5 and DT 9 entries now point their DeviceCallid at the new leg.
            // This mirrors the new leg's own DT 5 entry, which points at the first call, so each
            // leg now refers to the other.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:49.068\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

            // DMCC
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:55.308\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"park\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"BridgeBId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

            // The preceding ET 47 event has DId park and sets BridgeAId to the first call and
            // BridgeBId to the new leg. After it, the override becomes InCall and the single inbox
            // item turns from Interflowed to ACCEPTED.
            Assert.AreEqual(AgentStates.InCall, fsAgent1.GetOverridingState());
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            // Still one item, so the same item has gone from Interflowed to ACCEPTED without a new
            // one being added.
            Assert.AreEqual(InboxItemState.ACCEPTED, fsAgent1.Inbox.Items[0].State);

            // Same T as the bridge event. DId stays park with DS 3, and the next event returns DId
            // to 20000 with DS 5.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:55.308\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"park\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:55.308\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // The new leg's id now appears as CLD.GCId, with DId 20001. From here it is treated as
            // a second global call, with its own CallDetail run of nine ET 36 events, like the
            // first call's run.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:55.4527643Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>e1600e20-4cbf-4f32-bcc6-05d83d3e3169</GlobalCallId>\"}],\"SS\":3}");
            // PFANI and ANI carry 2000, the device that started this leg, where the first call's
            // run carried 5902.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:55.4687288Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>2000</PFANI>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:55.4947222Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>2000</ANI>\"}],\"SS\":3}");
            // PFDNIS and DNIS carry 20001, the route number of this second global call.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:55.4957241Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>20001</PFDNIS>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:55.5147914Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>20001</DNIS>\"}],\"SS\":3}");
            // CallID and TicketId repeat the second global call's id, as the first run did for the
            // first call.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:55.52587Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallID>e1600e20-4cbf-4f32-bcc6-05d83d3e3169</CallID>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:55.5368495Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>e1600e20-4cbf-4f32-bcc6-05d83d3e3169</TicketId>\"}],\"SS\":3}");
            // PFCALLERNAME and CallerName carry a display name that differs from the DT 4 CLID
            // used on this leg's device events.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:55.537715Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>as1 as1</PFCALLERNAME>\"}],\"SS\":3}");
            InjectConversationEvent("{\"T\":\"2015-07-21T14:39:55.537715Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":3,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>as1 as1</CallerName>\"}],\"SS\":3}");

            // DMCC
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:01.527\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":5,\"Id\":\"2000\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"5902\",\"PreTransferCallerName\":\"R.Moore\",\"ConferenceID\":\"\"}");
            // The ET 12 event just before this one has Cause 103 and is the first in the stream
            // with PreTransferCallerNumber set, to 5902, the device that started the first call.
            // This short event then sets FSCId to the second global call's id, as the first hop
            // did.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:01.821715Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":13,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"SS\":3}");
            // ET 9 names group 9003 for sip:2004, one of that device's two groups. Its T value is
            // later than that of the next event, yet it is injected first, and the assertions
            // depend on this injection order.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:02.324715Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"sip:2004@10.47.32.159\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:2004@10.47.32.159\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"9003\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"SS\":3}");
            // DS 7 on the second global call, whose DT 5 entry now names 5902 in place of 2000.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:02.308\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":5,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"\"}],\"DS\":7,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // A third CId appears with DId 2000 and CD 2. CLD.GCId is the second global call, and
            // DT 5 and DT 9 name 2004 with a DeviceCallid pointing back to it. This repeats the
            // pattern of the first hop's new leg, one hop later.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:02.308\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2004\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

            // Check overrides
            Assert.AreEqual(AgentStates.InCall, fsAgent1.GetOverridingState());
            // fsAgent1 now holds two items. The earlier ACCEPTED item stays at index 0, and the
            // item from the second hop is added at index 1 with state HeldToHeld. The count is
            // checked first so both indexes are valid.
            Assert.AreEqual(2, fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.ACCEPTED, fsAgent1.Inbox.Items[0].State);
            Assert.AreEqual(InboxItemState.HeldToHeld, fsAgent1.Inbox.Items[1].State);

            // DS goes to 3 on the third leg. After this event fsAgent4 shows the same pattern that
            // fsAgent1 showed after the matching event on the first hop.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:02.448\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"Chris Lane\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2004\",\"CLID\":\"Chris Lane\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

            // Same expectations as the first hop's check: TransferInitiated with a single inbox
            // item.
            Assert.AreEqual(AgentStates.TransferInitiated, fsAgent4.GetOverridingState());
            Assert.AreEqual(1, fsAgent4.Inbox.Items.Count);

            // DMCC
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:02.699Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":13,\"Id\":\"20001\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"SS\":3}");
            
            // ET 6 with a DT 16 Id of 20001 and a DeviceCallid pointing at the third leg. This
            // repeats the first hop's ET 6 event and moves fsAgent4 to Interflowed.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:04.428\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"2004\"},\"DIds\":[{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"Chris Lane\",\"DeviceCallid\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\"},{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":16,\"Id\":\"20001\",\"DeviceCallid\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"}],\"DS\":5,\"CD\":2,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}");

            // fsAgent4 goes through TransferInitiated and then Interflowed, the same states
            // fsAgent1 had on the first hop.
            Assert.AreEqual(AgentStates.Interflowed, fsAgent4.GetOverridingState());
            Assert.AreEqual(1, fsAgent4.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.Interflowed, fsAgent4.Inbox.Items[0].State);

            // Repeats fsAgent1's earlier expectations word for word. This checks that events on
            // the second hop have left fsAgent1's two items and its InCall override unchanged.
            Assert.AreEqual(AgentStates.InCall, fsAgent1.GetOverridingState());
            Assert.AreEqual(2, fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.ACCEPTED, fsAgent1.Inbox.Items[0].State);
            Assert.AreEqual(InboxItemState.HeldToHeld, fsAgent1.Inbox.Items[1].State);

            // DS 5 on the third leg and, in the next event, on the second global call. Both keep
            // their cross-referencing DeviceCallid values.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:04.428\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"Chris Lane\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2004\",\"CLID\":\"Chris Lane\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:04.448\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"Chris Lane\",\"DeviceCallid\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2004\",\"CLID\":\"Chris Lane\",\"DeviceCallid\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // Cause 81 with DS 8 ends the first call. Like every DS 8 event here, it adds a DT 2
            // entry, with Id 5902 in this case. The two later DS 8 events use 2004 and 2000.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:10.368\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"20000\"},\"DIds\":[{\"DT\":4,\"Id\":\"5902\",\"CLID\":\"R.Moore\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":5,\"Id\":\"sofia/internal/20000@10.47.24.111\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},{\"DT\":9,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"5902\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            // One of two ET 1 events with Cause 123. This one matches the first call through FSCId
            // on sip:2000, and the other later does the same for the second global call on
            // sip:2004.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:10.619Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\"},\"CId\":{\"CId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"DId\":\"sip:2000@10.47.32.159\"},\"FSCId\":\"baf23186-dbae-4fcb-97c3-67a57891eb0d\",\"SS\":3}");

            // Ending the first call removes its ACCEPTED item. The HeldToHeld item that sat at
            // index 1 is now the only one, at index 0, and the override changes to the state named
            // here.
            Assert.AreEqual(AgentStates.InCallExtensionToExtensionPostTransferOut, fsAgent1.GetOverridingState());
            Assert.AreEqual(1, fsAgent1.Inbox.Items.Count);
            Assert.AreEqual(InboxItemState.HeldToHeld, fsAgent1.Inbox.Items[0].State);

            // DMCC
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:12.567\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"Chris Lane\",\"DeviceCallid\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2004\",\"CLID\":\"Chris Lane\",\"DeviceCallid\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"BridgeBId\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\",\"PreTransferCallerNumber\":\"5902\",\"PreTransferCallerName\":\"R.Moore\"}");
            // The ET 47 event just before this one bridges the second global call with the third
            // leg. This DS 8 event, with a DT 2 Id of 2004, then ends the third leg.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:12.567\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\"},\"CId\":{\"CId\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"Chris Lane\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2004\",\"CLID\":\"Chris Lane\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":2,\"Id\":\"2004\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");
            
            // fsAgent4 becomes Free with an empty inbox after the third leg ends, while fsAgent1
            // still holds its item until the next event.
            Assert.AreEqual(AgentStates.Free, fsAgent4.GetOverridingState());
            Assert.AreEqual(0, fsAgent4.Inbox.Items.Count);

            // DS 8 with a DT 2 Id of 2000 ends the second global call, which clears fsAgent1's
            // last remaining item.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:12.567\",\"ET\":10,\"Cause\":81,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"20001\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Dana 2000\",\"DeviceCallid\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},{\"DT\":5,\"Id\":\"2004\",\"CLID\":\"Chris Lane\",\"DeviceCallid\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\"},{\"DT\":15,\"Id\":\"5902\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"2004\",\"CLID\":\"Chris Lane\",\"DeviceCallid\":\"9116a15b-8fcf-4b40-8722-1a9d9e1c38aa\"},{\"DT\":2,\"Id\":\"2000\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"PreTransferCallerNumber\":\"\",\"PreTransferCallerName\":\"\"}");

            // Both agents end Free with empty inboxes. The remaining ET 1 and closing events
            // therefore arrive after every agent-level item is gone.
            Assert.AreEqual(AgentStates.Free, fsAgent1.GetOverridingState());
            Assert.AreEqual(0, fsAgent1.Inbox.Items.Count);

            // Matches the ET 1 event of the first hop for the second global call. It is injected
            // after the agent checks but before the totals are read.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:12.819Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\"},\"CId\":{\"CId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"DId\":\"sip:2004@10.47.32.159\"},\"FSCId\":\"e1600e20-4cbf-4f32-bcc6-05d83d3e3169\",\"SS\":3}");


            // Closes the stream with the same ET and Cause as the opening event. After this event
            // only the totals are read.
            InjectConversationEvent("{\"T\":\"2015-07-21T14:40:22.819Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.12.61\"},\"SS\":3}");

            // Queue Totals
            QueueTotalsData queTotals = fsQueue1.QueueTotals;
            // Both queue objects report Offered 1. The stream has exactly two ET 9 events, each
            // naming one group, 9001 and then 9003.
            Assert.AreEqual(1, queTotals.Offered);  // Counted in FS
            Assert.AreEqual(1, queTotals.ExternalACDCount);  // Excluded in Queue from ARP
            // InterflowCount is expected to be 0 for both queues, even though both agents passed
            // through the Interflowed override. The queue counter and the agent state are checked
            // separately.
            Assert.AreEqual(0, queTotals.InterflowCount);

            // queTotals is reassigned to read fsQueue2. fsQueue1's values have all been checked
            // above and are not read again.
            queTotals = fsQueue2.QueueTotals;
            Assert.AreEqual(1, queTotals.Offered);
            // Here the count appears under InternalACDCount, while fsQueue1 counted its call under
            // ExternalACDCount, so the test expects the two hops to be classed differently.
            Assert.AreEqual(1, queTotals.InternalACDCount);  // now InternalACD
            // RequeueCount stays 0 for the second queue. Each call reached its group through a
            // single ET 9 event.
            Assert.AreEqual(0, queTotals.RequeueCount);  // includes ARP excluded
            Assert.AreEqual(0, queTotals.InterflowCount);

            // Agents
            AgentShiftDayTotals agnTotals = fsAgent1.ShiftStats.AgnShiftDayTotals;
            // Each agent is expected to show one ACD call and no requeue. fsAgent1 held items from
            // both hops at one point, yet its ACDCount is 1.
            Assert.AreEqual(0, agnTotals.RequeueCount);
            Assert.AreEqual(1, agnTotals.ACDCount);

            // agnTotals is reassigned to fsAgent4's totals, which expect the same values as
            // fsAgent1's.
            agnTotals = fsAgent4.ShiftStats.AgnShiftDayTotals;
            Assert.AreEqual(0, agnTotals.RequeueCount);
            Assert.AreEqual(1, agnTotals.ACDCount);
        }
    }
}

/*
 * Replays a scripted stream of JSON conversation events through InjectConversationEvent, then
 * checks that the statistics kept for fsAgent1 count exactly two outs. ConfigWithCustomWT runs
 * first, so every event is processed under that configuration, and the statistics are read only
 * after the final event has been fed in. Events go in one call at a time in the listed order,
 * which is not always timestamp order, so moving a line changes the input sequence. The stream
 * covers three calls keyed by GCId (starting 4f0007c4, bcf71a02 and 6b0561aa), the second leg of
 * each, and IsNative events whose GCIds run from 1108 to 1112. The checks read the same count
 * through per-period intervals, shift-day totals, shift intervals and the live agent snapshot.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {

        /// <summary>
        /// The method takes no arguments and returns nothing. Its only outcome is pass or fail from
        /// the four assertions at its end, and those depend on every event above having been
        /// injected in the listed order under the configuration set by ConfigWithCustomWT(120, 20).
        /// </summary>
        [Test]
        public void TwoOuts1DuringWorktimer1EndingOutside()
        {
            //voice
            //Outbound Voice
            ConfigWithCustomWT(120, 20);
            // Runs right after ConfigWithCustomWT and opens the stream with an ET 22 / ET 28 pair
            // for the SIP device whose DPkey starts ab86c58e (Id 3025). Both events share the
            // stamp 18:27:35.7636773Z, so only injection order sets their sequence. This one
            // carries empty CId and GCId strings and no DIds.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:35.7636773Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}",
                2);//Initiating
            // ET 28 for the same device adds one DT 3 entry for Id 3025 and a GRP array holding a
            // single GUID starting e1008140. That GUID reappears later as the DevicePkey of the DT
            // 9 entry in the first ET 9 event, so the two events share that key.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:35.7636773Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e1008140-2e7d-43cf-bb16-add9f58b207c\"]}",
                2);//Queued
            // Same ET 22 shape for the second SIP device (Id 4006, DPkey starting 475cda1d),
            // stamped 18:27:38.3386773Z. That is 2.575 s after the 3025 pair (38.3386773 -
            // 35.7636773).
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:38.3386773Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"FSCId\":\"\",\"SS\":3}",
                2); //Initiating
            // This GRP lists two GUIDs, and the second is the same e1008140 key the 3025 device
            // carried. Both devices therefore share that key, and 4006 has one more.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:38.3386773Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e60aae46-ee8d-44f2-a39b-2314d9855862\",\"e1008140-2e7d-43cf-bb16-add9f58b207c\"]}",
                2);//Queued
            // Starts nine ET 36 / Cause 80 events for the 4f0007c4 call. Each has one MI item
            // whose CT holds a single XML element. Unlike the later calls' batches, CId.DId and
            // the DT 3 Id here are 9912000 rather than the GCId itself. This element returns the
            // GCId as GlobalCallId.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:55.9116605Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>4f0007c4-114b-46e9-ba49-cadbb8325a2f</GlobalCallId>\"}],\"SS\":3}",
                2); //Origination Data
            // PFANI carries 5900, the Id that the Delivered and Connected events of this call
            // later place in their DT 4 entries.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:55.9646962Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>5900</PFANI>\"}],\"SS\":3}",
                2); //Origination Data
            // ANI repeats 5900. This event and the next two share the stamp 18:27:55.971701Z, so
            // their relative order comes only from the injection sequence.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:55.971701Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>5900</ANI>\"}],\"SS\":3}",
                2); //Origination Data
            // PhoneNumber is also 5900. Together with PFANI and ANI, three detail fields of this
            // call now hold that value.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:55.971701Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>5900</PhoneNumber>\"}],\"SS\":3}",
                2); //Origination Data
            // PFDNIS is 9912000, the same value as the DId and the DT 3 Id carried by every event
            // of this batch.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:55.971701Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9912000</PFDNIS>\"}],\"SS\":3}",
                2);
            // DNIS repeats 9912000 at 18:27:55.9767052Z, a stamp it shares with the next two
            // events.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:55.9767052Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9912000</DNIS>\"}],\"SS\":3}",
                2);
            // TicketId echoes the GCId, just as GlobalCallId did, so two of the nine elements
            // equal the call key.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:55.9767052Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>4f0007c4-114b-46e9-ba49-cadbb8325a2f</TicketId>\"}],\"SS\":3}",
                2);
            // PFCALLERNAME holds a caller-name string. The same string appears later as the CLID
            // of the DT 4 entry in this call's leg events.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:55.9767052Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>J.Harlow</PFCALLERNAME>\"}],\"SS\":3}",
                2);
            // This is the last of the nine, at 18:27:55.9777058Z. The Delivered event injected
            // next is stamped 18:27:55.795 with no zone marker, about 0.18 s earlier on the clock
            // and without the Z these detail events carry. From here on, injection order and
            // timestamp order differ.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:55.9777058Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>J.Harlow</CallerName>\"}],\"SS\":3}",
                2); //Origination Data
            //Leg 1
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:55.795\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Harlow\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Delivered
            // Follows the Delivered event above at the identical stamp 18:27:55.795. DIds keep the
            // same four entries (DT 4, 5, 15, 9), but the DT 15 entry now carries the GCId as
            // DeviceCallid, and DS moves from 1 to 3.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:55.795\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Harlow\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},{\"DT\":9,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Connected
            // This is the third event at 18:27:55.795. It has Cause 77 and the same DIds as the
            // event before it; with one shared instant, only injection order sequences the three.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:55.795\",\"Cause\":77,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Harlow\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},{\"DT\":9,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Disconnected
            // A second Connected-labelled event for the 9912000 leg, 0.540 s later at 18:27:56.335
            // (56.335 - 55.795), with the same DS 3 and DIds as the first.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:56.335\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Harlow\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},{\"DT\":9,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Connected
            // ET 6 at the same 18:27:56.335 instant, with DS 16. This repeats the pattern of a
            // Connected-then-close pair sharing one stamp that appeared at 55.795.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:56.335\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Harlow\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},{\"DT\":9,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Disconnected                
            // ET 42 is stamped 18:27:56.587Z but is injected before the 8021 Connected event
            // stamped 18:27:56.415, which is 0.172 s earlier on the clock. Its DIds hold only the
            // DT 3 entry for 9912000.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:56.587Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}",
                2); //Destination Disconnect
            //Leg 2
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:56.415\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"8021\",\"DPkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Harlow\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DevicePkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},{\"DT\":9,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2); //Connected
            // Ringing on the 8021 device (DPkey starting 11775581) shares the 18:27:56.415 stamp
            // of the Connected event above. It is the first event with IsACD true, and like that
            // Connected event it carries a SiteId that none of the 9912000 leg's events had.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:56.415\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"8021\",\"DPkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Harlow\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DevicePkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},{\"DT\":9,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2); //Ringing
            // ET 43 for the 9912000 device at 18:27:57.417Z, 1.002 s after the ringing (57.417 -
            // 56.415). Again only the DT 3 entry is listed.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:57.417Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}",
                2); //Originate Complete
            // ET 12 with Cause 77 on 8021 shares the 57.417Z stamp. This event and the two after
            // it set FSCId to the GCId, where the leg events above left it empty, and its DIds use
            // DT 13 entries for 8021.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:57.417Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"8021\",\"DPkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"},{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"}],\"FSCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"SS\":3}",
                2); //Disconnected
            // ET 9 at 18:27:58.093Z names the 3025 SIP URI as DId and has a DT 9 entry with Id 1.
            // That entry's DevicePkey is the e1008140 key from both earlier GRP arrays, so this
            // event and the two Queued events share that key.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:58.093Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"1\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e1008140-2e7d-43cf-bb16-add9f58b207c\"},{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"SS\":3}", 2); //Agent Assigned        
            // ET 3 with Cause 39 on 8021 at 18:27:58.344Z carries a DT 5 entry with Id 3000025. It
            // is the last event naming 8021; after it, the 4f0007c4 call's events move to the 3025
            // device.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:58.344Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"8021\",\"DPkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"},{\"DT\":5,\"Id\":\"3000025\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"SS\":3}", 2);
            // Starts the second leg. CLD.GCId stays 4f0007c4, while CId switches to a new id
            // starting e4af43f2. The DT 4 entry carries the old GCId as DeviceCallid and the DT 5
            // entry (Id 3025) carries the new CId, so this one event holds both ids. IsACD is true
            // and CD is 2.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:58.814\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"DId\":\"5900\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Harlow\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2); //Originate
            // Connected for the second leg, 0.140 s after it started (58.954 - 58.814). The DT 5
            // and DT 9 CLID values change from fixed text to a name-bearing string, and DS goes
            // from 1 to 3.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:27:58.954\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"DId\":\"5900\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Harlow\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2); //Connected
            // First IsNative event, GCId 1108. Its stamp 14:27:58.9442234-04:00 becomes
            // 18:27:58.944Z once the four-hour offset is added, 10 ms before the Connected event
            // injected ahead of it. DIds list 3025 as DT 5 and DT 3, and 5900 as DT 4.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:27:58.9442234-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1108\"},\"CId\":{\"CId\":\"1108\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1108\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //origination
            // ET 6 for the second leg at 18:28:07.294, 8.340 s after its Connected event (67.294 -
            // 58.954). It sets DS 16, as the first leg's closing event did.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:28:07.294\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"DId\":\"5900\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Harlow\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2); //Disconnected
            // ET 46 at 18:28:07.314, 20 ms later, sets BridgeAId to the 4f0007c4 GCId and
            // BridgeBId to the e4af43f2 leg id, so both legs appear in one event. It has DS 15 and
            // CD 1, while the leg's other events carry CD 2.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:28:07.314\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Harlow\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"BridgeBId\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2); //Originate Completed
            // ET 6 for native id 1108 at 14:28:07.3933383-04:00, which is 18:28:07.393Z, 79 ms
            // after the bridge event. Its DIds start with a DT 9 entry, as does every native ET 6
            // below.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:28:07.3933383-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1108\"},\"CId\":{\"CId\":\"1108\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1108\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //Destination
            // ET 47 with Cause 81 at 18:28:43.294, 35.980 s after the bridge event (43.294 -
            // 07.314). It keeps the same two bridge ids and sets DS 5.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:28:43.294\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Harlow\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"BridgeBId\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
                2); //Disconnected
            //Leg 2
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:28:43.545Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\"},\"CId\":{\"CId\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"SS\":3}",
                2); //Shutdown
            // Both ET 1 / Cause 123 events share 18:28:43.545Z. The one above closes the e4af43f2
            // id and this one closes the 4f0007c4 GCId, each copying its own id into FSCId.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:28:43.545Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"SS\":3}",
                2); //Shutdown
            // ET 38 for the e4af43f2 id at 18:28:43.794Z has no DIds. It is injected before the
            // native events stamped 14:28:43.472 and 14:28:43.573 at -04:00, that is 18:28:43.472Z
            // and 18:28:43.573Z, both earlier on the clock.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:28:43.794Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\"},\"CId\":{\"CId\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"SS\":3}",
                2); //SIP Update or Unknown Event
            //Leg 1
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:28:43.4720793-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1108\"},\"CId\":{\"CId\":\"1108\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"1108\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //Shutdown
            //Leg 2
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:28:43.5731794-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1108\"},\"CId\":{\"CId\":\"1108\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"1108\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //Shutdown
            // The two native ET 1 events above close id 1108. The first names 5900 as DT 2 and the
            // second names 3025; each later native id closes the same way with its own two Ids.
            // This ET 35 event, still tagged with the 4f0007c4 GCId, comes 3.786 s after that
            // call's shutdown (47.331 - 43.545). It pairs a DT 1 entry with Id 5432 and the 3025
            // DT 3 entry.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:28:47.3311794Z\",\"ET\":35,\"Cause\":80,\"CLD\":{\"GCId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\"},\"CId\":{\"CId\":\"4f0007c4-114b-46e9-ba49-cadbb8325a2f\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":1,\"Id\":\"5432\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}",
                2); //Updated Media Data
            // ET 9 / Cause 64 at 18:28:57.607Z opens the bcf71a02 call on the 3025 SIP device. Its
            // DT 8 entry is 4006, with DeviceCallid set to the new GCId. The earlier ET 9 instead
            // used a DT 9 entry keyed by a GRP GUID.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:28:57.6071794Z\",\"ET\":9,\"Cause\":64,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":8,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}",
                2); //Agent Assigned
            // ET 21 for the bcf71a02 call at 18:28:57.754, 0.147 s after the assignment. DT 4, 5,
            // 15 and 9 all name 3025, and DeviceCallid is filled only on the DT 5 entry.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:28:57.754\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2);//Initiating
            // Connected 0.159 s later (57.913 - 57.754) with DS 3. As on the first call's second
            // leg, the CLID on DT 5 and DT 9 changes from fixed text to a name-bearing string.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:28:57.913\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Connected
            // Native id 1109 begins at 14:28:57.8741447-04:00, which is 18:28:57.874Z, 39 ms
            // before the Connected event injected ahead of it. Its DT 4 entry is 4006, where
            // native id 1108 had 5900.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:28:57.8741447-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1109\"},\"CId\":{\"CId\":\"1109\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"1109\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //Origination
            // ET 6 closes this first bcf71a02 segment at 18:29:00.355 with DS 16, 2.442 s after
            // Connected (60.355 - 57.913).
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.355\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Disconnected
            // Starts twenty-five ET 36 call-detail events for bcf71a02, each with one XML element.
            // Unlike the 4f0007c4 batch, CId.DId and the DT 3 Id are the GCId itself, and many
            // elements are empty self-closing tags. This first stamp, 18:29:00.4946017Z, is the
            // same instant as the native 1109 ET 6 (14:29:00.4946017-04:00), which is injected
            // only after the whole batch.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.4946017Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUriEmbedded />\"}],\"SS\":3}",
                2);
            // Empty HistoryUrl. This event and the next four share the stamp 18:29:00.496603Z, so
            // injection order alone sequences them.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.496603Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HistoryUrl />\"}],\"SS\":3}",
                2);
            // PhoneNumber here is 3025, whereas the 4f0007c4 batch carried 5900 in the same field.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.496603Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>3025</PhoneNumber>\"}],\"SS\":3}",
                2);
            // TicketId repeats the bcf71a02 GCId, matching what the first call's batch did with
            // its own GCId.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.496603Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>bcf71a02-9860-4a3d-a838-ad923ef01e97</TicketId>\"}],\"SS\":3}",
                2);
            // Empty PortDN. This batch sends empty fields as events of their own, which the
            // 4f0007c4 batch never did; its nine elements all carried values.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.496603Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PortDN />\"}],\"SS\":3}",
                2);
            // Empty OutboundCallType, the last of five events stamped 18:29:00.496603Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.496603Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><OutboundCallType />\"}],\"SS\":3}",
                2);
            // GlobalCallId equals the GCId, the second element of this batch to do so after
            // TicketId. It opens a group of four events sharing 18:29:00.4976019Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.4976019Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>bcf71a02-9860-4a3d-a838-ad923ef01e97</GlobalCallId>\"}],\"SS\":3}",
                2);
            // Empty Redirect. It shares the 18:29:00.4976019Z stamp with the GlobalCallId event
            // before it and the two after it.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.4976019Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect />\"}],\"SS\":3}",
                2);
            // Empty MobilePhoneNumber. Of the 25 elements in this batch, nine carry a value and
            // sixteen are self-closing tags.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.4976019Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><MobilePhoneNumber />\"}],\"SS\":3}",
                2);
            // Empty Email, the last event stamped 18:29:00.4976019Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.4976019Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Email />\"}],\"SS\":3}",
                2);
            // PFANI is 3025. It and the next four events share 18:29:00.4986034Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.4986034Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>3025</PFANI>\"}],\"SS\":3}",
                2);
            // ANI 3025 mirrors PFANI, the same pairing the 4f0007c4 batch showed with 5900.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.4986034Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>3025</ANI>\"}],\"SS\":3}",
                2);
            // Empty TargetUri. It is a separate element from the TargetUriEmbedded element that
            // opened this batch.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.4986034Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUri />\"}],\"SS\":3}",
                2);
            // Empty PreviewUrl, the fourth of five events sharing 18:29:00.4986034Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.4986034Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PreviewUrl />\"}],\"SS\":3}",
                2);
            // PFDNIS is 4006, the Id named by the DT 8 entry of this call's ET 9 assignment event.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.4986034Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>4006</PFDNIS>\"}],\"SS\":3}",
                2);
            // DNIS repeats 4006 and opens the group stamped 18:29:00.4996032Z, which it shares
            // with the next four events.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.4996032Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>4006</DNIS>\"}],\"SS\":3}",
                2);
            // Empty ScreenPopOnRinging, between the DNIS and Digits events at the same stamp.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.4996032Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ScreenPopOnRinging />\"}],\"SS\":3}",
                2);
            // Empty Digits element, third in the 18:29:00.4996032Z group.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.4996032Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Digits />\"}],\"SS\":3}",
                2);
            // PFCALLERNAME holds a name string, and the CallerName event after it repeats the same
            // value.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.4996032Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Sam Carter</PFCALLERNAME>\"}],\"SS\":3}",
                2);
            // CallerName closes the 18:29:00.4996032Z group. The pair mirrors PFCALLERNAME and
            // CallerName in the first call's batch.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.4996032Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Sam Carter</CallerName>\"}],\"SS\":3}",
                2);
            // Empty CallbackTimeReceived at 18:29:00.5006044Z, the only event at that stamp.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.5006044Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackTimeReceived />\"}],\"SS\":3}",
                2);
            // Empty HuntGroup. It and the next event share 18:29:00.5016049Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.5016049Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HuntGroup />\"}],\"SS\":3}",
                2);
            // Empty CallbackPreferredDateTime, the second event at 18:29:00.5016049Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.5016049Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackPreferredDateTime />\"}],\"SS\":3}",
                2);
            // Empty SecondaryGlobalCallId. It and the last event of the batch share
            // 18:29:00.5026058Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.5026058Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><SecondaryGlobalCallId />\"}],\"SS\":3}",
                2);
            // Empty PrimaryGlobalCallId ends the 25-element batch 8 ms after it began (00.5026058
            // - 00.4946017 = 0.0080041 s).
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:00.5026058Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"DIds\":[{\"DT\":3,\"Id\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PrimaryGlobalCallId />\"}],\"SS\":3}",
                2);
            //Leg 2
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:29:00.4946017-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1109\"},\"CId\":{\"CId\":\"1109\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"1109\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2);//Destination
            // The native 1109 ET 6 above is stamped at the same instant as the first detail event,
            // yet it arrives after all 25. This ET 21 at 18:29:01.974 starts the bcf71a02 call's
            // second leg under CId 22c7824e. 3025 is DT 4 carrying the GCId and 4006 is DT 5
            // carrying the new id, the same linking shape as the first call's second leg.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:01.974\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Initiating
            // Native id 1110 starts at 14:29:02.1056846-04:00, which is 18:29:02.106Z. That falls
            // between the ET 21 at 01.974 and the Connected at 02.414, so here injection and clock
            // order agree. DT 5 and DT 3 are 4006 and DT 4 is 3025, the reverse of native id 1109.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:29:02.1056846-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1110\"},\"CId\":{\"CId\":\"1110\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"1110\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2);//Destination
            // Connected for the 22c7824e leg, 0.440 s after it began (02.414 - 01.974). It has DS
            // 3, with the name string now on DT 5 and DT 9.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:02.414\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Connected
            // ET 6 at 18:29:05.614 with DS 16. Unlike the Connected event before it, its DT 15
            // entry names 3025 instead of 4006.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:05.614\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Disconnected
            // ET 46 at 18:29:05.634, 20 ms after the disconnect, sets BridgeAId to bcf71a02 and
            // BridgeBId to 22c7824e. This is the same 20 ms gap and bridge shape as the first call
            // (07.294 to 07.314).
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:05.634\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"BridgeBId\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Originate Completed
            // Native ET 6 for 1110 at 14:29:05.7268851-04:00, which is 18:29:05.727Z, 93 ms after
            // the bridge event.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:29:05.7268851-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1110\"},\"CId\":{\"CId\":\"1110\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"1110\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //Destination
            // ET 47 with Cause 81 on the bridged pair at 18:29:43.255, 37.621 s after the bridge
            // (43.255 - 05.634). It sets DS 5.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:43.255\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"BridgeBId\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Disconnected
            // ET 1 / Cause 123 shutdown of the 22c7824e id on the 4006 SIP device at
            // 18:29:43.506Z. The next event closes the bcf71a02 GCId on 3025 at the same stamp.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:43.506Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\"},\"CId\":{\"CId\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"22c7824e-7bdd-4966-8465-1d0477c371f0\",\"SS\":3}",
                2); //Shutdown
            // Shutdown of the bcf71a02 GCId. With both ids closed at one instant,
            // InjectConversationEvent receives them in the order listed.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:29:43.506Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\"},\"CId\":{\"CId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"bcf71a02-9860-4a3d-a838-ad923ef01e97\",\"SS\":3}",
                2); //Shutdown

            //leg2 On Periphery END
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:29:43.3260966-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1110\"},\"CId\":{\"CId\":\"1110\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"1110\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //shutdown
            // Native 1110 ends with two ET 1 events. The one above names 3025 as DT 2 at
            // 14:29:43.326-04:00, and this one names 4006 at 14:29:43.427-04:00. Both times,
            // 18:29:43.326Z and 18:29:43.427Z, are earlier than the 43.506Z shutdowns injected
            // before them.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:29:43.4272146-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1110\"},\"CId\":{\"CId\":\"1110\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"1110\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //shutdown
            // Native 1109 ends here, at the same 14:29:43.4272146-04:00 stamp as the second 1110
            // event. This one names 4006 as DT 2.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:29:43.4272146-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1109\"},\"CId\":{\"CId\":\"1109\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"1109\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //shutdown
            // The second 1109 ET 1 names 3025 as DT 2. Native ids 1109 and 1110 each close with
            // one DT 2 entry per Id.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:29:43.4272146-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1109\"},\"CId\":{\"CId\":\"1109\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"1109\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //shutdown

            // ET 9 / Cause 64 at 18:30:00.472Z opens the 6b0561aa call with the same shape as the
            // bcf71a02 assignment: DT 8 is 4006 with the new GCId as DeviceCallid, and DT 3 is
            // 3025. It arrives 17.045 s after the 1109 events (60.472 - 43.427). At -04:00 it is
            // 14:30:00.472, just after the intervalStart value used below.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:00.4722146Z\",\"ET\":9,\"Cause\":64,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":8,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}",
                2); //Agent Assigned
            // ET 21 at 18:30:00.674, 0.202 s after the assignment. All four DIds name 3025, as in
            // the bcf71a02 call's first segment.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:00.674\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2);//Initiating
            // Connected 0.159 s later (00.833 - 00.674), the same gap as the bcf71a02 call's
            // 57.754 to 57.913.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:00.833\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Connected
            // Native id 1111 starts at 14:30:00.8573586-04:00, which is 18:30:00.857Z, 24 ms after
            // the Connected event injected ahead of it. DT 4 is 4006, as with native id 1109.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:30:00.8573586-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1111\"},\"CId\":{\"CId\":\"1111\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"1111\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //origination
            // ET 6 at 18:30:03.334 with DS 16, 2.501 s after Connected (03.334 - 00.833).
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.334\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Disconnected
            // The 6b0561aa call-detail batch opens with the same leading elements as the bcf71a02
            // one. The first four events share 18:30:03.4162597Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.4162597Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUriEmbedded />\"}],\"SS\":3}",
                2);
            // Empty HistoryUrl, the second of four events at 18:30:03.4162597Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.4162597Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HistoryUrl />\"}],\"SS\":3}",
                2);
            // PhoneNumber 3025, the same value the bcf71a02 batch carried.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.4162597Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>3025</PhoneNumber>\"}],\"SS\":3}",
                2);
            // TicketId echoes the 6b0561aa GCId, closing the first group of four.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.4162597Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>6b0561aa-36e8-4708-82dc-52057d0dc76a</TicketId>\"}],\"SS\":3}",
                2);
            // Empty PortDN opens the group of five events stamped 18:30:03.4172585Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.4172585Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PortDN />\"}],\"SS\":3}",
                2);
            // Empty OutboundCallType, in the same position it held in the bcf71a02 batch.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.4172585Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><OutboundCallType />\"}],\"SS\":3}",
                2);
            // GlobalCallId equals the GCId, as in both earlier batches.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.4172585Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>6b0561aa-36e8-4708-82dc-52057d0dc76a</GlobalCallId>\"}],\"SS\":3}",
                2);
            // Empty Redirect, the fourth event at 18:30:03.4172585Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.4172585Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect />\"}],\"SS\":3}",
                2);
            // Empty MobilePhoneNumber closes the 18:30:03.4172585Z group.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.4172585Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><MobilePhoneNumber />\"}],\"SS\":3}",
                2);
            // Empty Email. It and the next four events share 18:30:03.418259Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.418259Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Email />\"}],\"SS\":3}",
                2);
            // PFANI is 3025, as in the bcf71a02 batch.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.418259Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>3025</PFANI>\"}],\"SS\":3}",
                2);
            // ANI repeats the PFANI value of 3025.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.418259Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>3025</ANI>\"}],\"SS\":3}",
                2);
            // Empty TargetUri, the fourth event at 18:30:03.418259Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.418259Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUri />\"}],\"SS\":3}",
                2);
            // Empty PreviewUrl closes the 18:30:03.418259Z group.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.418259Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PreviewUrl />\"}],\"SS\":3}",
                2);
            // PFDNIS is 4006, the DT 8 Id of this call's assignment. It and the next three events
            // share 18:30:03.4192599Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.4192599Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>4006</PFDNIS>\"}],\"SS\":3}",
                2);
            // DNIS repeats 4006, as the bcf71a02 batch did.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.4192599Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>4006</DNIS>\"}],\"SS\":3}",
                2);
            // Empty ScreenPopOnRinging, the third event at 18:30:03.4192599Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.4192599Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ScreenPopOnRinging />\"}],\"SS\":3}",
                2);
            // Empty Digits closes the 18:30:03.4192599Z group.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.4192599Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Digits />\"}],\"SS\":3}",
                2);
            // PFCALLERNAME holds a name string. It, CallerName and CallbackTimeReceived share
            // 18:30:03.4202604Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.4202604Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Sam Carter</PFCALLERNAME>\"}],\"SS\":3}",
                2);
            // CallerName repeats the PFCALLERNAME value.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.4202604Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Sam Carter</CallerName>\"}],\"SS\":3}",
                2);
            // Empty CallbackTimeReceived, the 21st element. The native event injected next splits
            // this batch, which did not happen to the bcf71a02 batch.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.4202604Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackTimeReceived />\"}],\"SS\":3}",
                2);
            // Native ET 6 for 1111 at 14:30:03.471296-04:00, which is 18:30:03.471Z. That falls
            // between the detail stamps before it (.4202604) and after it (.6684556), so here
            // injection and clock order agree.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:30:03.471296-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1111\"},\"CId\":{\"CId\":\"1111\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"1111\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //Destination
            // The last four detail elements arrive 0.248 s after the rest (03.6684556 -
            // 03.4202604). HuntGroup and the next two events share 18:30:03.6684556Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.6684556Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HuntGroup />\"}],\"SS\":3}",
                2);
            // Empty CallbackPreferredDateTime, the second event at 18:30:03.6684556Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.6684556Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackPreferredDateTime />\"}],\"SS\":3}",
                2);
            // Empty SecondaryGlobalCallId, the third event at 18:30:03.6684556Z.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.6684556Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><SecondaryGlobalCallId />\"}],\"SS\":3}",
                2);
            // Empty PrimaryGlobalCallId at 18:30:03.6694584Z ends the batch. The batch carries the
            // same 25 elements, in the same order, as the bcf71a02 one.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:03.6694584Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"DIds\":[{\"DT\":3,\"Id\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PrimaryGlobalCallId />\"}],\"SS\":3}",
                2);
            // ET 21 at 18:30:04.935 starts the 31a86ad2 leg of the 6b0561aa call. Again 3025 is DT
            // 4 carrying the GCId and 4006 is DT 5 carrying the leg id.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:04.935\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"31a86ad2-bc56-4045-bace-2667645b4a78\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"31a86ad2-bc56-4045-bace-2667645b4a78\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Initiating
            // Native id 1112 begins at 14:30:05.0858641-04:00, which is 18:30:05.086Z, between the
            // ET 21 at 04.935 and the Connected at 05.394. DT 5 and DT 3 are 4006, matching native
            // id 1110.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:30:05.0858641-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"1112\"},\"CId\":{\"CId\":\"1112\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"1112\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //origination
            // Connected 0.459 s after the leg started (05.394 - 04.935), with DS 3.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:05.394\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"31a86ad2-bc56-4045-bace-2667645b4a78\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"31a86ad2-bc56-4045-bace-2667645b4a78\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Connected
            // ET 6 at 18:30:08.715 with DS 16. DT 15 switches to 3025, as in the 22c7824e leg's
            // disconnect.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:08.715\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"31a86ad2-bc56-4045-bace-2667645b4a78\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Sam Carter\",\"DeviceCallid\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"31a86ad2-bc56-4045-bace-2667645b4a78\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Disconnected
            // ET 46 at 18:30:08.735, again 20 ms after the disconnect, bridges 6b0561aa
            // (BridgeAId) and 31a86ad2 (BridgeBId).
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:08.735\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"31a86ad2-bc56-4045-bace-2667645b4a78\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"31a86ad2-bc56-4045-bace-2667645b4a78\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"31a86ad2-bc56-4045-bace-2667645b4a78\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":15,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"BridgeBId\":\"31a86ad2-bc56-4045-bace-2667645b4a78\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //Originate Completed
            // Native ET 6 for 1112 at 14:30:08.8105962-04:00, which is 18:30:08.811Z, 76 ms after
            // the bridge.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:30:08.8105962-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"1112\"},\"CId\":{\"CId\":\"1112\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"1112\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //destination
            // ET 38 / Cause 123 for the e4af43f2 id, the first call's second leg, stamped
            // 18:30:43.646Z. That is about 120.1 s after that id's shutdown at 18:28:43.545Z. It
            // is injected midway through the 6b0561aa call, so the stream also feeds an event for
            // an id already shut down.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:43.6455962Z\",\"ET\":38,\"Cause\":123,\"CLD\":{\"GCId\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\"},\"CId\":{\"CId\":\"e4af43f2-6e79-4394-9c50-6b40b77c405b\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"SS\":3}",
                2);//SIP update or Unknown Event
            // ET 47 / Cause 81 on the bridged 6b0561aa pair at 18:30:55.454, 46.719 s after the
            // bridge (55.454 - 08.735).
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:55.454\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"31a86ad2-bc56-4045-bace-2667645b4a78\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Sam Carter 3025\",\"DeviceCallid\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"31a86ad2-bc56-4045-bace-2667645b4a78\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Lee Morgan\",\"DeviceCallid\":\"31a86ad2-bc56-4045-bace-2667645b4a78\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"BridgeBId\":\"31a86ad2-bc56-4045-bace-2667645b4a78\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
                2); //disconnected
            //Leg 1 
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:55.705Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"31a86ad2-bc56-4045-bace-2667645b4a78\"},\"CId\":{\"CId\":\"31a86ad2-bc56-4045-bace-2667645b4a78\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"31a86ad2-bc56-4045-bace-2667645b4a78\",\"SS\":3}",
                2); //Shutdown
            // Together with the 31a86ad2 shutdown above, this closes the 6b0561aa GCId at the same
            // 18:30:55.705Z stamp, the same pairing the bcf71a02 call used.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:30:55.705Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\"},\"CId\":{\"CId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"6b0561aa-36e8-4708-82dc-52057d0dc76a\",\"SS\":3}",
                2); //Shutdown
            // Native 1112 ET 1 names 3025 as DT 2 at 14:30:55.6432446-04:00, which is
            // 18:30:55.643Z. That is earlier on the clock than the 55.705Z shutdowns already
            // injected.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:30:55.6432446-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1112\"},\"CId\":{\"CId\":\"1112\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"1112\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //shutdown
            // The second 1112 ET 1, at the same stamp, names 4006 as DT 2.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:30:55.6432446-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1112\"},\"CId\":{\"CId\":\"1112\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"1112\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //shutdown
            // The first 1111 ET 1, also at 14:30:55.643, names 4006 as DT 2. The Leg 2 event below
            // names 3025 at 14:30:55.744.
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:30:55.6432446-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1111\"},\"CId\":{\"CId\":\"1111\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"1111\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //shutdown
            //Leg 2
            InjectConversationEvent(
                "{\"IsNative\":true,\"T\":\"2018-09-19T14:30:55.7443559-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"1111\"},\"CId\":{\"CId\":\"1111\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"1111\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                2); //shutdown

            //AFTER Periphery END
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:31:02.7553559Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}",
                2); //RegisteredRegistering
            // The ET 23 above and this one mirror the opening ET 22 pair: empty CId and GCId, one
            // event per SIP device. 3025 comes first at 18:31:02.755Z and 4006 at 18:31:05.761Z,
            // 3.006 s apart, against 2.575 s at the start.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:31:05.7613559Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"FSCId\":\"\",\"SS\":3}",
                2); //RegisteredRegistering
            // ET 37 at 18:36:05.779Z is the last and latest-stamped event. It has no CLD, no DIds
            // and an empty CId, and lands about 300.018 s after the ET 23 for 4006.
            InjectConversationEvent(
                "{\"T\":\"2018-09-19T18:36:05.7791132Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}",
                2); //Event Log
            // This DateTime constructor leaves Kind as Unspecified. The wall-clock 14:15 lines up
            // with the -04:00 times of the IsNative events, which run from 14:27:58 to 14:30:55,
            // not with the 18:xx Z times.
            DateTime dayStart = new DateTime(2018, 9, 19, 14, 15, 0);
            // Second key, 15 minutes after dayStart. At -04:00 the three calls' events lie between
            // 14:27 and 14:31, on both sides of 14:30; the 6b0561aa call opens at 14:30:00.472.
            DateTime intervalStart = new DateTime(2018, 9, 19, 14, 30, 0);

            // Per-period interval for dayStart, read from fsAgent1's AgentByPeriod only after
            // every event has been injected.
            AgnAgentInterval aByPeriod = fsAgent1.AgentByPeriod.GetCreateAgentInterval(dayStart);
            // Same lookup for intervalStart. The assertion below adds the two OutCount values, so
            // it passes whichever of these two intervals each out is filed under, as long as none
            // is filed under another key.
            AgnAgentInterval aByPeriod2 = fsAgent1.AgentByPeriod.GetCreateAgentInterval(intervalStart);
            // Shift-day totals are read without any time key, so their OutCount is checked
            // directly rather than summed.
            AgnAgentShiftDayTotals aShiftTots = fsAgent1.ShiftStats.AgnShiftDayTotals;
            // Shift interval for dayStart, reached through ShiftStats.ShiftIntervalData rather
            // than AgentByPeriod.
            AgentShiftInterval aShiftInts = fsAgent1.ShiftStats.ShiftIntervalData.GetCreateShiftInterval(dayStart);
            // Shift interval for intervalStart. It is summed with the dayStart one below, in the
            // same way as the period intervals.
            AgentShiftInterval aShiftInts2 = fsAgent1.ShiftStats.ShiftIntervalData.GetCreateShiftInterval(intervalStart);
            // The live snapshot is read last, so it reflects the state after the final ET 37
            // event.
            AgentNowData aNow = fsAgent1.AgentNow;

            // On failure, the formatted message reports the actual sum, for example "was [1]" if
            // one out was not counted or "was [3]" if one was counted twice.
            Assert.IsTrue(aByPeriod.OutCount + aByPeriod2.OutCount == 2,
                string.Format("Expected aByPeriod.OutCount + aByPeriod2.OutCount  == 2 was [{0}]",
                    aByPeriod.OutCount + aByPeriod2.OutCount));
            // The shift-day total must also be exactly 2. If this differs from the interval sums,
            // the two paths count outs differently.
            Assert.IsTrue(aShiftTots.OutCount == 2,
                string.Format("Expected aShiftTots.OutCount == 2 was [{0}]", aShiftTots.OutCount));
            // The shift intervals at the same two keys must sum to 2, matching the period
            // intervals.
            Assert.IsTrue(aShiftInts.OutCount + aShiftInts2.OutCount == 2,
                string.Format("Expected aShiftInts.OutCount+ aShiftInts2.OutCount == 2 was [{0}]",
                    aShiftInts.OutCount + aShiftInts2.OutCount));
            // AgentNow exposes OutboundCount rather than OutCount, and it too must equal 2 after
            // the full stream.
            Assert.IsTrue(aNow.OutboundCount == 2,
                string.Format("Expected aNow.OutboundCount == 2 was [{0}]", aNow.OutboundCount));
        }
    }
}

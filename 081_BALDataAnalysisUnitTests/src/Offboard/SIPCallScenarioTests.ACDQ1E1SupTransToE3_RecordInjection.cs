/*
 * Replays a recorded call as a fixed list of JSON conversation events. Each event goes, in source
 * order, to the inherited InjectConversationEvent helper, and every call passes the constant 2 as
 * its second argument. The events cover device 3025 and device 4006 coming up, a call 55e3d0ba
 * reaching 9912000 and gathering CallDetail values, and that call moving to 8021 with IsACD set.
 * It is then bridged to 3025 through leg 04adcd63, and 3025 opens leg a8bb5726 to 4006 while
 * TransferringState values change, before ET 1, 38 and 23 events close the legs. IsNative events
 * with numeric ids 20516 and 20517 and -04:00 offsets are interleaved with the rest. The method
 * asserts nothing and returns nothing, so the scenario is defined only by each string's content
 * and by the order of the calls.
 */
using NUnit.Framework;

using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
  /// <summary>
  /// Tests a simple SIP call scenario constructed from log data.
  /// </summary>
  [TestFixture]
  public partial class SIPCallScenarioTests : OffboardTesterBase
  {
    /// <summary>
    /// Injects the events of an ACD call that a supervisor transfers to another extension.
    /// </summary>
    private void ACDQ1E1SupTransToE3_RecordInjection()
    {
      // ET=22: Call
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:03:45.0640799Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}",
       2);

      // ET=28: Device
      // DIds :  device 3025
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:03:45.0640799Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e1008140-2e7d-43cf-bb16-add9f58b207c\"]}",
         2);

      // ET=22: Call
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:03:47.0700799Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"FSCId\":\"\",\"SS\":3}",
        2);

      // ET=28: Device
      // DIds :  device 4006
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:03:47.0700799Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e60aae46-ee8d-44f2-a39b-2314d9855862\",\"e1008140-2e7d-43cf-bb16-add9f58b207c\"]}",
        2);

      // ET=29
      // "DIds":  device 4006
      // DId: sip:4006@10.47.32.159
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:03:57.0940799Z\",\"ET\":29,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e1008140-2e7d-43cf-bb16-add9f58b207c\"]}",
       2);

      // ET=21: <CId><CId>55e3d0ba-dc0f-4194-a405-12c5fe51f9cc</CId><DId>9912000</DId>
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:14.929\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
       2);

      // Same timestamp and CId as the ET 21 event just before, but its CLD GCId is empty while the
      // CId still holds 55e3d0ba. DS changes from 1 to 3, and the DT 15 entry now carries 55e3d0ba
      // as its DeviceCallid. Keep the pair in this order, because the ET 21 is the event that
      // first ties 9912000 to the global call id.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:14.929\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":9,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
        2);

      // No ET value in this event.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:14.929\",\"Cause\":77,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":9,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
        2);

      // ET=36: CallDetail events for the call
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:15.16605Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>55e3d0ba-dc0f-4194-a405-12c5fe51f9cc</GlobalCallId>\"}],\"SS\":3}",
        2);

      // From here on, each ET 36 event carries exactly one MI entry of CTSt CallDetail whose CT
      // string holds a single XML element. The escaping nests two levels: the C# source text
      // \\\"1.0\\\" becomes \"1.0\" in the JSON, which decodes to "1.0" inside the XML
      // declaration. This event adds PFANI with the caller number 5900.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:15.16605Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>5900</PFANI>\"}],\"SS\":3}",
        2);

      // Same envelope and timestamp as the previous CallDetail event. Only the XML element
      // differs: ANI, whose value 5900 matches the Id of the DT 4 entries in the ET 21 and ET 10
      // events for this call.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:15.16605Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>5900</ANI>\"}],\"SS\":3}",
        2);

      // Third CallDetail value for the call, with PhoneNumber set to the same 5900. Every
      // CallDetail event in this run keeps CId 55e3d0ba, DId 9912000 and a single DT 3 entry, so
      // the XML element is the only thing that tells them apart.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:15.16605Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>5900</PhoneNumber>\"}],\"SS\":3}",
        2);

      // PFDNIS carries 9912000, the same value as the CId DId and the DT 3 Id in the envelope.
      // This gives the called number twice, in the header and in the XML payload.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:15.16605Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9912000</PFDNIS>\"}],\"SS\":3}",
        2);

      // DNIS repeats 9912000. The timestamp steps from .16605Z to .1670531Z here, and the
      // remaining CallDetail events in this run share the later value.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:15.1670531Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9912000</DNIS>\"}],\"SS\":3}",
        2);

      // The element's value repeats the 55e3d0ba global call id, so the call id appears both in
      // CLD/CId and inside the CallDetail XML.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:15.1670531Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>55e3d0ba-dc0f-4194-a405-12c5fe51f9cc</TicketId>\"}],\"SS\":3}",
        2);

      // PFCALLERNAME carries the same display name that the DT 4 entries use as CLID for caller
      // 5900 in the call's ET 21 and ET 10 events.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:15.1670531Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>J.Doe</PFCALLERNAME>\"}],\"SS\":3}",
        2);

      // CallerName, with the same name as the previous element, is the last of nine consecutive ET
      // 36 CallDetail events for 55e3d0ba. They run GlobalCallId, PFANI, ANI, PhoneNumber, PFDNIS,
      // DNIS, the id element, PFCALLERNAME and CallerName.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:15.1670531Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>J.Doe</CallerName>\"}],\"SS\":3}",
        2);

      // ET=42
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:15.4180531Z\",\"ET\":42,\"Cause\":120,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}",
        2);

      // ET=10
      // ET=6
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:15.469\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":9,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
        2);

      // ET 6 with Cause 77 and DS 16 has the same timestamp as the ET 10 injected just before it,
      // and is the last event that uses DId 9912000 with its DIds list of four entries. The next
      // full-state events switch the CId DId and DevicePkey values to those of 8021.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:15.469\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":9,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"DS\":16,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
        2);

      // ACD (DId: 8021), call from 5900 (ANI) to 9912000 (DNIS)
      // ET=10
      // ET=12
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:15.55\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"8021\",\"DPkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DevicePkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":9,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
        2);
      // ET 12 with Cause 103 and DS 5 follows, at the same timestamp, the ET 10 that moved the
      // call to 8021. It is the first event in the sequence with IsACD true, and it also carries
      // SiteId like the preceding ET 10.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:15.55\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"8021\",\"DPkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DevicePkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":9,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
        2);

      // ET 43
      // ET=12
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:15.801Z\",\"ET\":43,\"Cause\":120,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"CD\":1,\"FSCId\":\"\",\"SS\":3}",
        2);
      // ET 12 with Cause 77 lists the same DT 13 entry for 8021 twice and has no DS field. FSCId
      // is set to 55e3d0ba while earlier events for the call left FSCId empty. The duplicate entry
      // is injected exactly as it appears in the source data.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:16.051Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"8021\",\"DPkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"},{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"}],\"FSCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"SS\":3}",
        2);

      // ET 9 addresses 3025 in its SIP-URI form under call 55e3d0ba. Its DT 9 entry has Id "1" and
      // a DevicePkey equal to the e1008140 value listed in GRP by the earlier ET 28 and ET 29
      // events for both extensions. That shared value is the only field linking this event to
      // those device events.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:17.055Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"1\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"e1008140-2e7d-43cf-bb16-add9f58b207c\"},{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"SS\":3}",
        2);

      // ET 3 with Cause 39 pairs 8021 as DT 13 with 3025 as DT 5, using each one's DevicePkey from
      // earlier events. It is the first event in the sequence that links the 8021 device and 3025
      // within call 55e3d0ba.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:17.306Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"8021\",\"DPkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"},\"DIds\":[{\"DT\":13,\"Id\":\"8021\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"11775581-3272-4187-8fb8-d3a6a7eff297\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"SS\":3}",
        2);

      // ET=21 (Device 3025)
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:17.49\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DId\":\"5900\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
        2);

      // ET=10 (Device 3025)
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:17.65\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DId\":\"5900\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Sam Lee 3025\",\"DeviceCallid\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Sam Lee 3025\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
        2);

      // First IsNative event. Its CId and GCId are the numeric 20516, not a GUID, and its DId is
      // plain 3025. The time 11:04:17.6236715-04:00 equals 15:04:17.6236715Z, which is earlier
      // than the 15:04:17.65 ET 10 injected just before it. No field names 55e3d0ba; only devices
      // 3025 and 5900 relate it to that call.
      this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-10-04T11:04:17.6236715-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"20516\"},\"CId\":{\"CId\":\"20516\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"20516\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
       2);

      // ET=6
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:25.31\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DId\":\"5900\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Sam Lee 3025\",\"DeviceCallid\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Sam Lee 3025\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
        2);

      // ET 46 sets BridgeAId to the parent call 55e3d0ba and BridgeBId to the 04adcd63 leg created
      // by the ET 21 for device 3025. Its DT 9 entry now points at 04adcd63, not 55e3d0ba, and CD
      // goes back to 1 where the leg's own events used CD 2.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:04:25.329\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Sam Lee 3025\",\"DeviceCallid\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Sam Lee 3025\",\"DeviceCallid\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"BridgeBId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}",
        2);

      // Native ET 6 for call 20516 at 11:04:25.47-04:00, which is 15:04:25.47Z, so it falls after
      // the ET 46 at 15:04:25.329. Its DIds order (DT 9, DT 5, DT 4) differs from the native ET 4
      // for the same call.
      this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-10-04T11:04:25.4700175-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"20516\"},\"CId\":{\"CId\":\"20516\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"20516\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
       2);

      // ET=36, CallDetail TransferringState = TransferWaiting
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:21.1000776Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\"},\"CId\":{\"CId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\"},\"DIds\":[{\"DT\":3,\"Id\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferWaiting</TransferringState>\"}],\"SS\":3}",
        2);

      // TransferAnswered
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:21.1000776Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}",
        2);

      // 55e3d0ba-dc0f-4194-a405-12c5fe51f9cc   5900 parent call

      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:24.409\",\"ET\":47,\"Cause\":93,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Sam Lee 3025\",\"DeviceCallid\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Sam Lee 3025\",\"DeviceCallid\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":10,\"Id\":\"3025\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":14,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"BridgeBId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
        2);

      // ET 8 shares the timestamp of the ET 47 injected before it, but its CId is the parent
      // 55e3d0ba with DId 3025. It has no Bridge ids and DS 6, and it keeps the DT 10 entry for
      // 3025 that the ET 47 introduced.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:24.409\",\"ET\":8,\"Cause\":120,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Sam Lee 3025\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Sam Lee 3025\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":10,\"Id\":\"3025\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":6,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
        2);

      // This is the new call (GCId:  a8bb5726-8c68-4929-a3ca-c457a1b03155)
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:25.03\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\"},\"CId\":{\"CId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Sam Lee\",\"DeviceCallid\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
        2);

      // Native ET 4 for call 20517 on device 4006, listing 3025 as DT 4. Its time,
      // 11:05:25.24-04:00, is 15:05:25.24Z, which lies between the ET 21 that opened a8bb5726 at
      // 25.03 and the ET 10 that follows at 25.509.
      this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-10-04T11:05:25.2399718-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"20517\"},\"CId\":{\"CId\":\"20517\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"20517\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
       2);

      // ET 10 for a8bb5726 with DS 3. The CLID on the 4006 entries changes from the placeholder
      // text in the ET 21 to a display name. The DT 4 entry for 3025 loses the 04adcd63
      // DeviceCallid that the ET 21 gave it.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:25.509\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\"},\"CId\":{\"CId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Sam Lee\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Pat Reed\",\"DeviceCallid\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Pat Reed\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
        2);

      // TransferringState TransferRinging is reported under CLD GCId a8bb5726. The CId DId and the
      // single DT 3 Id hold the 04adcd63 leg id, with no DevicePkey. Across the sequence the state
      // values run TransferWaiting, TransferAnswered, TransferRinging, TransferAnswered and then
      // Unknown three times.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:25.614119Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\"},\"CId\":{\"CId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\"},\"DIds\":[{\"DT\":3,\"Id\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferRinging</TransferringState>\"}],\"SS\":3}",
        2);

      // ET 6 with Cause 77 and DS 16 for a8bb5726, matching the ET 6 events for 55e3d0ba and
      // 04adcd63, which also carry DS 16.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:27.928\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\"},\"CId\":{\"CId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Sam Lee\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Pat Reed\",\"DeviceCallid\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Pat Reed\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
        2);

      // Native ET 6 for 20517 at 11:05:27.96-04:00, which is 15:05:27.96Z, just after the
      // 15:05:27.928 ET 6 for a8bb5726 that it follows.
      this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-10-04T11:05:27.9602864-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"20517\"},\"CId\":{\"CId\":\"20517\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"20517\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
       2);

      // ET=46
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:28.529\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\"},\"CId\":{\"CId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Sam Lee\",\"DeviceCallid\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Pat Reed\",\"DeviceCallid\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Pat Reed\",\"DeviceCallid\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":9,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"BridgeBId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
        2);

      // TransferAnswered for a8bb5726, again with the 04adcd63 leg id as DId. It follows the ET 46
      // that bridged 04adcd63 and a8bb5726.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:32.133209Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\"},\"CId\":{\"CId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\"},\"DIds\":[{\"DT\":3,\"Id\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>TransferAnswered</TransferringState>\"}],\"SS\":3}",
        2);

      // ET 47 with Cause 81 and DS 5 on the 04adcd63/a8bb5726 bridge. The earlier ET 47 on the
      // 55e3d0ba/04adcd63 bridge used Cause 93 and DS 14. Here the CLID of the 4006 entries is the
      // extension number itself, not a display name.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:45.67\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\"},\"CId\":{\"CId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Sam Lee\",\"DeviceCallid\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"4006\",\"DeviceCallid\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"4006\",\"DeviceCallid\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"BridgeBId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
        2);

      // ET=1:  "CLD" : { "GCId" : "a8bb5726-8c68-4929-a3ca-c457a1b03155" }
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:46.171Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\"},\"CId\":{\"CId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"SS\":3}",
        2);

      // ET=1:  "CLD" : { "GCId" : "55e3d0ba-dc0f-4194-a405-12c5fe51f9cc" }
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:46.171Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"SS\":3}",
        2);

      // Native ET 1 with Cause 105 for 20516, whose DT 2 entry is 5900 with no DevicePkey. Its
      // time, 11:05:45.87-04:00, is 15:05:45.87Z, earlier than the two 15:05:46.171Z ET 1 events
      // injected before it. Injection order therefore does not follow timestamp order here.
      this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-10-04T11:05:45.8747243-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"20516\"},\"CId\":{\"CId\":\"20516\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"20516\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
       2);

      // Identical to the previous native event in timestamp, ET and Cause. The only difference is
      // that the DT 2 entry names 3025 with its DevicePkey, not 5900.
      this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-10-04T11:05:45.8747243-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"20516\"},\"CId\":{\"CId\":\"20516\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"20516\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
       2);

      // ET 38 with Cause 122 carries only the envelope fields and no DIds, for leg 04adcd63 on
      // 3025 in SIP form. Its timestamp, 15:05:46.1247243Z, is also earlier than the ET 1 events
      // injected ahead of it.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:46.1247243Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\"},\"CId\":{\"CId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"SS\":3}",
        2);

      // ET 46 with Cause 116 bridges the parent 55e3d0ba (BridgeAId) directly to a8bb5726
      // (BridgeBId), pairing caller 5900 with 4006, with CD 1. It is the only event in the
      // sequence that has SPNE set.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:46.349\",\"ET\":46,\"Cause\":116,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Pat Reed\",\"DeviceCallid\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Pat Reed\",\"DeviceCallid\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"BridgeBId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SPNE\":true}",
        2);

      // Native ET 1 for 20516 with the same DIds as the Cause 105 event two calls earlier. It
      // differs only in Cause 18 and its time of 15:05:46.176Z, which makes it the second ET 1
      // with a DT 2 entry for 3025 on this call.
      this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-10-04T11:05:46.1762252-04:00\",\"ET\":1,\"Cause\":18,\"CLD\":{\"GCId\":\"20516\"},\"CId\":{\"CId\":\"20516\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"20516\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
       2);

      // TransferringState Unknown for the parent 55e3d0ba, the first of three Unknown values sent
      // within about 0.26 seconds.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:49.4391364Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}",
        2);

      // ET 15 with Cause 116 under the parent call's GCId. It is the only event that uses DT 16
      // (3025) and DT 17 (4006), and it lists no caller entry.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:49.6901364Z\",\"ET\":15,\"Cause\":116,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":16,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":17,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"\",\"SS\":3}",
        2);

      // ET 1 for leg 04adcd63 whose second DIds entry has DT 5 but no Id and no DevicePkey, the
      // only such entry in the sequence. FSCId is empty, unlike the event that follows.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:49.6901364Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\"},\"CId\":{\"CId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}",
        2);

      // Same timestamp, ET, Cause and ids as the previous event. Here the second entry is a
      // complete DT 5 for 3025 and FSCId is 04adcd63, so the two events differ only in those two
      // places.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:49.6901364Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\"},\"CId\":{\"CId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"SS\":3}",
        2);

      // TransferringState Unknown for a8bb5726, again addressed through the 04adcd63 leg id as DId
      // and DT 3 Id.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:49.6923713Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\"},\"CId\":{\"CId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DId\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\"},\"DIds\":[{\"DT\":3,\"Id\":\"04adcd63-cd89-46f6-9aec-d38804ff7f4b\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}",
        2);

      // Also "CLD" : { "GCId" : "55e3d0ba-dc0f-4194-a405-12c5fe51f9cc" }
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:49.6933711Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TransferringState>Unknown</TransferringState>\"}],\"SS\":3}",
        2);

      // ET 35 with Cause 80 for a8bb5726 pairs 3025 (DT 3) with a DT 1 entry whose Id 5432 appears
      // nowhere else in the sequence. It has the same shape as the later ET 35 for 55e3d0ba on
      // 4006.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:05:55.7113711Z\",\"ET\":35,\"Cause\":80,\"CLD\":{\"GCId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\"},\"CId\":{\"CId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":1,\"Id\":\"5432\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}",
        2);

      // ET 47 with Cause 81 and DS 5 on the 55e3d0ba/a8bb5726 bridge. It adds a DT 13 entry whose
      // Id is the 11775581 value used earlier as DevicePkey of 8021, with DeviceCallid 55e3d0ba.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:06:16.929\",\"ET\":47,\"Cause\":81,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":4,\"Id\":\"5900\",\"CLID\":\"J.Doe\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"Pat Reed\",\"DeviceCallid\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":15,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},{\"DT\":9,\"Id\":\"4006\",\"CLID\":\"Pat Reed\",\"DeviceCallid\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":13,\"Id\":\"11775581-3272-4187-8fb8-d3a6a7eff297\",\"DeviceCallid\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"BridgeBId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}",
        2);

      // ET 1 with Cause 123 ends a8bb5726 on 4006 in SIP form. Both DIds entries are the same DT 5
      // for 4006, and FSCId equals the call id.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:06:17.179Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\"},\"CId\":{\"CId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"SS\":3}",
        2);

      // Same timestamp as the previous ET 1 but for the parent 55e3d0ba. Its second entry is
      // caller 5900 without a DevicePkey, not a repeat of 4006.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:06:17.179Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":5,\"Id\":\"5900\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"SS\":3}",
        2);

      // ET 38 with Cause 122 for a8bb5726 on 4006, with no DIds. It has the same shape as the
      // Cause 122 ET 38 for leg 04adcd63 on 3025.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:06:17.429Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\"},\"CId\":{\"CId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"SS\":3}",
        2);

      // Native ET 1 with Cause 105 for 20517, DT 2 3025. The time 11:06:17.054-04:00 equals
      // 15:06:17.054Z, which is earlier than the 15:06:17.179Z ET 1 events injected before it. The
      // 20516 pair earlier shows the same pattern.
      this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-10-04T11:06:17.0543061-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"20517\"},\"CId\":{\"CId\":\"20517\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"20517\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
        2);

      // Partner of the previous native event, identical except that its DT 2 entry is 4006, in the
      // same two-event pattern used for 20516.
      this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-10-04T11:06:17.0543061-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"20517\"},\"CId\":{\"CId\":\"20517\",\"DId\":\"4006\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":5,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":2,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"20517\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
        2);

      // ET 35 for 55e3d0ba on 4006 in SIP form, with a DT 1 entry whose Id 4321 appears only here.
      // Together with the ET 35 for a8bb5726, it gives each of those two calls one such event.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:06:20.0603061Z\",\"ET\":35,\"Cause\":80,\"CLD\":{\"GCId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\"},\"CId\":{\"CId\":\"55e3d0ba-dc0f-4194-a405-12c5fe51f9cc\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},{\"DT\":1,\"Id\":\"4321\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}",
        2);

      // ET 38 with Cause 123, not 122, for a8bb5726 on 3025 in SIP form, about nine seconds after
      // the ET 35 events.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:06:26.0723061Z\",\"ET\":38,\"Cause\":123,\"CLD\":{\"GCId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\"},\"CId\":{\"CId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"SS\":3}",
        2);

      // Last ET 38, Cause 123, for a8bb5726 on 4006, so a8bb5726 now has ET 38 events for both
      // 3025 and 4006.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:06:57.3933061Z\",\"ET\":38,\"Cause\":123,\"CLD\":{\"GCId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\"},\"CId\":{\"CId\":\"a8bb5726-8c68-4929-a3ca-c457a1b03155\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"SS\":3}",
        2);

      // ET 23 for 3025 with empty CId and GCId. It has the same shape as the ET 22 event that
      // opened this device at the start of the sequence, with only ET and timestamp changed.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:07:02.6623061Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}",
        2);
      // Final injection: ET 23 for 4006, three seconds after the one for 3025. It has the same
      // empty-id shape as the opening ET 22 for 4006, so each device's sequence starts with ET 22
      // and ends with ET 23.
      this.InjectConversationEvent("{\"T\":\"2018-10-04T15:07:05.6703061Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"FSCId\":\"\",\"SS\":3}",
        2);
    }
  }
}

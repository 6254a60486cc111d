/*
 * Replays one recorded call scenario through InjectConversationEvent as a fixed sequence of JSON
 * conversation events, then checks the interval data and running totals of two queues. A call with
 * global id 362723ab… starts at 9912000 from 4011, is addressed in turn to 8021 and 8022, and then
 * reaches device 4006. A second leg with CId bfd64024… and the same GCId then links 4006 and 4011,
 * and BridgeAId and BridgeBId later name both legs in one event. Devices 3025 and 4006 each get
 * events before the call and after it. Every injection runs before any read, so the asserted
 * values are the state left after the whole sequence. Events go in in the written order, which in
 * several places is not timestamp order.
 */
using System;
using NUnit.Framework;
using jaltaRen.Configuration;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
 [TestFixture] 
 public partial class SIPCallScenarioTests : OffboardTesterBase
 {
  

  /// <summary>
  /// The method builds its own input from scratch apart from SetupConfigAnsBy2(0). It reads
  /// fsQueue1 and fsQueue2 only after the last injection, so editing the event list changes every
  /// figure asserted at the end.
  /// </summary>
  [NUnit.Framework.Test] 
  public void DialOutToQueueCrediting()
  {
      // Runs before the first injection so that every event below is processed under the
      // configuration it sets up.
      SetupConfigAnsBy2(0);

      // Device 3025 gets an ET 22 event and then an ET 28 event with the same timestamp. Both have
      // empty CId and GCId values and no FSCId, so they are tied only to the device, through DId
      // and DPkey. These device events end their timestamps in Z, unlike the first events of the
      // call.
      InjectConversationEvent
           (@"{""T"":""2018-06-21T13:14:35.3627018Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}", 2);

      // This ET 28 event adds a DIds entry of DT 3 for 3025 and a GRP list with one key,
      // e1008140…. That key does not appear again anywhere in the call events that follow.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:14:35.3627018Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":"""",""SS"":3,""GRP"":[""e1008140-2e7d-43cf-bb16-add9f58b207c""]}", 2);
  
      // The same pair for device 4006, stamped 13:14:38.1207, which is 2.758 seconds after the
      // 3025 pair at 13:14:35.3627.
      InjectConversationEvent
           (@"{""T"":""2018-06-21T13:14:38.1207018Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""FSCId"":"""",""SS"":3}", 2);

      // The GRP key e60aae46… given for 4006 comes back later as the DevicePkey of the DT 9 entry
      // with Id "2" in the ET 9 event. That shared key is what ties that later event to this
      // device's group.
      InjectConversationEvent(
            @"{""T"":""2018-06-21T13:14:38.1207018Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":3,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""FSCId"":"""",""SS"":3,""GRP"":[""e60aae46-ee8d-44f2-a39b-2314d9855862""]}", 2);

      // ET 24 for 3025 at 13:14:58.1847 carries an MKB key seen nowhere else in the scenario.
      // About eight seconds pass before the call's first event.
      InjectConversationEvent(
            @"{""T"":""2018-06-21T13:14:58.1847018Z"",""ET"":24,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":"""",""SS"":3,""MKB"":""e7bacdac-3279-4db3-b1ff-c1acfdd683d3""}", 2);

      // The call's first event is ET 21 at 13:15:06.498, with GCId and CId both 362723ab… and DId
      // 9912000. DIds lists 4011 as DT 4 and DT 15, and 9912000 as DT 5 and DT 9. This timestamp
      // has no zone suffix, so the sequence mixes Z-suffixed, unsuffixed and offset timestamps.
      InjectConversationEvent(
         @"{""T"":""2018-06-21T13:15:06.498"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""4011"",""CLID"":""Casey2 Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":1,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);

      // ET 10 with DS 3 at the same instant repeats the DIds list. The only change is that the DT
      // 15 entry for 4011 now carries the call id as its DeviceCallid.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.498"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""4011"",""CLID"":""Casey2 Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);

      // This event has no ET field at all, only Cause 77 and the same DIds and DS 3 as the event
      // before. That makes it input without an event type, recorded as part of the scenario, and
      // the final figures were written with it present.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.498"",""Cause"":77,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""4011"",""CLID"":""Casey2 Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);



      // A second ET 10 on 9912000, stamped 13:15:06.598, which is 0.1 seconds after the call's
      // first events.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.598"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""4011"",""CLID"":""Casey2 Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);

      // ET 6 with Cause 77 and DS 16 shares the previous timestamp. It is the last event before
      // the call is addressed to 8021.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.598"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":4,""Id"":""4011"",""CLID"":""Casey2 Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},{""DT"":15,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":16,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);

      // The call is now addressed to 8021, which appears as DId and in the DT 5 and DT 9 entries,
      // at 13:15:06.678. This event and the next carry a SiteId, which the 9912000 events lacked.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.678"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""8021"",""DPkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},""DIds"":[{""DT"":4,""Id"":""4011"",""CLID"":""Casey2 Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},{""DT"":15,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},{""DT"":9,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);

      // ET 12 with Cause 103 and IsACD true at the same instant. Its DT 5 entry names 8021, while
      // its DT 9 entry still names 9912000 with that device's key.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.678"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""8021"",""DPkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},""DIds"":[{""DT"":4,""Id"":""4011"",""CLID"":""Casey2 Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},{""DT"":15,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},{""DT"":9,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);

      // ET 42 and then ET 43 for 9912000 at 13:15:06.928Z, each with a single DT 3 entry and CD 1.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.928Z"",""ET"":42,""Cause"":120,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""CD"":1,""FSCId"":"""",""SS"":3}", 2);

      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.928Z"",""ET"":43,""Cause"":120,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""CD"":1,""FSCId"":"""",""SS"":3}", 2);

      // These ET 36 events are stamped 13:15:06.7345 to 13:15:06.7395, which is earlier than the
      // ET 42 and ET 43 pair just injected at 13:15:06.928Z. The analysis therefore receives them
      // out of timestamp order, and the written order must be kept when editing. Each event
      // carries one MI entry of type CallDetail whose CT is a one-element XML fragment.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.7345279Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e</GlobalCallId>""}],""SS"":3}", 2);

      // PFANI here and ANI in the next event both give 4011, the same value as the DT 4 entry in
      // the call's DIds.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.7345279Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>4011</PFANI>""}],""SS"":3}", 2);

      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.7345279Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>4011</ANI>""}],""SS"":3}", 2);

      // PhoneNumber repeats 4011. The PFDNIS and DNIS events that follow give 9912000, the DId of
      // the call's first events.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.7355294Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>4011</PhoneNumber>""}],""SS"":3}", 2);

      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.7375308Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>9912000</PFDNIS>""}],""SS"":3}", 2);

      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.7385316Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>9912000</DNIS>""}],""SS"":3}", 2);

      // TicketId repeats the global call id 362723ab…, the same value as GCId and CId.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.7385316Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e</TicketId>""}],""SS"":3}", 2);

      // PFCALLERNAME here and CallerName in the next event repeat the CLID text shown on the DT 4
      // entry for 4011.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.7385316Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>Casey2 Example</PFCALLERNAME>""}],""SS"":3}", 2);

      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.7395325Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>Casey2 Example</CallerName>""}],""SS"":3}", 2);

      // ET 12 with Cause 77 on 8021 at 13:15:06.9905 lists 8021 twice as DT 13 and sets FSCId to
      // the global call id. The duplicated entry is part of the recorded input.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:06.9905325Z"",""ET"":12,""Cause"":77,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""8021"",""DPkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},""DIds"":[{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""}],""FSCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""SS"":3}", 2);

      // ET 3 with Cause 126 on 8021 at 13:15:10.7565 is that device's last event. It is 4.08
      // seconds after the first 8021 event at 13:15:06.678 and 4.26 seconds after the call's first
      // event at 13:15:06.498. Both spans have a whole-second part of 4, the value asserted for
      // the first queue's InterflowDuration and TotalTTInt.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:10.7565325Z"",""ET"":3,""Cause"":126,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""8021"",""DPkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},""DIds"":[{""DT"":13,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""}],""FSCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""SS"":3}", 2);

      // ET 10 at 13:15:11.299 has DId 9999999999 and no DPkey, while its DT 5 and DT 9 entries
      // still name 8021 with its key.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:11.299"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9999999999""},""DIds"":[{""DT"":4,""Id"":""4011"",""CLID"":""Casey2 Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""},{""DT"":15,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},{""DT"":9,""Id"":""8021"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""034a0313-742b-4ace-aaa7-f223f724bfa9""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91""}", 2);

      // The call is addressed to 8022 at 13:15:11.358, which is 4.68 seconds after the first 8021
      // event. As with 8021, an ET 10 is followed at the same instant by an ET 12, and both carry
      // the SiteId.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:11.358"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":4,""Id"":""4011"",""CLID"":""Casey2 Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},{""DT"":15,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},{""DT"":9,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""DS"":3,""CD"":1,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);

      // ET 12 with Cause 103 and IsACD true mirrors the 8021 pair, but its DT 9 entry is
      // 9999999999 with neither DeviceCallid nor DevicePkey.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:11.358"",""ET"":12,""Cause"":103,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":4,""Id"":""4011"",""CLID"":""Casey2 Example"",""DeviceCallid"":""""},{""DT"":5,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},{""DT"":15,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},{""DT"":9,""Id"":""9999999999"",""CLID"":"""",""DeviceCallid"":""""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);

      // A second ET 42 and ET 43 pair for 9912000 at 13:15:11.609Z, 4.68 seconds after the first
      // pair.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:11.609Z"",""ET"":42,""Cause"":120,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""CD"":1,""FSCId"":"""",""SS"":3}", 2);

      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:11.609Z"",""ET"":43,""Cause"":120,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""CD"":1,""FSCId"":"""",""SS"":3}", 2);

      // ET 12 on 8022 at 13:15:11.609Z again lists a duplicated DT 13 entry and sets FSCId to the
      // global call id. Its Cause is 102, where the 8021 counterpart had 77.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:11.609Z"",""ET"":12,""Cause"":102,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":13,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},{""DT"":13,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""}],""FSCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""SS"":3}", 2);

      // Stamped 13:15:11.5034, this comes before the three 13:15:11.609Z events injected just
      // above it, so it is another out-of-order arrival. Its CallDetail gives Redirect 8021, the
      // first device this call was addressed to.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:11.5034785Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""9912000"",""DPkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""},""DIds"":[{""DT"":3,""Id"":""9912000"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><Redirect>8021</Redirect>""}],""SS"":3}", 2);

      // ET 9 on 4006 at 13:15:12.506 has a DT 9 entry with Id "2" and DevicePkey e60aae46…, the
      // group key from 4006's earlier ET 28 event, and lists 4011 as DT 4. The call's DId and
      // DPkey now name 4006, and FSCId is the global call id.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:12.5064785Z"",""ET"":9,""Cause"":77,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":9,""Id"":""2"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e60aae46-ee8d-44f2-a39b-2314d9855862""},{""DT"":4,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""SS"":3}", 2);

      // ET 3 with Cause 39 on 8022 at 13:15:12.757 lists 4006 as DT 5. No later event names 8022.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:12.7574785Z"",""ET"":3,""Cause"":39,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""8022"",""DPkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},""DIds"":[{""DT"":13,""Id"":""8022"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""33eb031b-9cc2-4275-8751-67d54a0dee78""},{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""FSCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""SS"":3}", 2);

      // A new CId, bfd64024…, appears under the same GCId at 13:15:13.099, with DId 4011, CD 2 and
      // IsACD true. Here 4006 is DT 5 and DT 9, and the DT 4 entry for 4011 carries the first call
      // id as DeviceCallid. From this point the shared GCId is the only link between the two CId
      // values until the bridge event.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:13.099"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""DId"":""4011""},""DIds"":[{""DT"":4,""Id"":""4011"",""CLID"":""Casey2 Example"",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},{""DT"":5,""Id"":""4006"",""CLID"":""Outbound Call"",""DeviceCallid"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":15,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4006"",""CLID"":""Outbound Call"",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);

      // IsNative events use CId 14828 for device 4006 and carry a -04:00 offset.
      // 09:15:13.1986-04:00 is 13:15:13.1986 UTC, which places it between the ET 21 at
      // 13:15:13.099 and the ET 10 at 13:15:13.619.
      InjectConversationEvent(
          @"{""IsNative"":true,""T"":""2018-06-21T09:15:13.198613-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""14828""},""CId"":{""CId"":""14828"",""DId"":""4006"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":3,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":4,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""14828"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);

      // ET 10 with DS 3 on the second leg at 13:15:13.619. The CLID on the 4006 entries changes
      // from the text shown in the ET 21 event to a different display text.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:13.619"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""DId"":""4011""},""DIds"":[{""DT"":4,""Id"":""4011"",""CLID"":""Casey2 Example"",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},{""DT"":5,""Id"":""4006"",""CLID"":""Jordan Sample"",""DeviceCallid"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":15,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4006"",""CLID"":""Jordan Sample"",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);

      // ET 6 with DS 16 and IsACD true on the second leg at 13:15:16.918. From here to the ET 47
      // at 13:15:58.54 is 41.62 seconds, and from here to the ET 1 events at 13:15:58.791 is 41.87
      // seconds. The talk figures asserted for the second queue are 42.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:16.918"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""DId"":""4011""},""DIds"":[{""DT"":4,""Id"":""4011"",""CLID"":""Casey2 Example"",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},{""DT"":5,""Id"":""4006"",""CLID"":""Jordan Sample"",""DeviceCallid"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":15,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""""},{""DT"":9,""Id"":""4006"",""CLID"":""Jordan Sample"",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);

      // ET 46 with BridgeAId set to the first call id and BridgeBId to the second is the first
      // event that names both legs together. The DT 9 entry's DeviceCallid switches to the second
      // call id. The span from this event to the ET 47 is 41.60 seconds.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:16.939"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""DId"":""4006"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":4,""Id"":""4011"",""CLID"":""Casey2 Example"",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},{""DT"":5,""Id"":""4006"",""CLID"":""Jordan Sample"",""DeviceCallid"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":15,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},{""DT"":9,""Id"":""4006"",""CLID"":""Jordan Sample"",""DeviceCallid"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""DS"":15,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""BridgeBId"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);

      // Native ET 6 for CId 14828 at 13:15:17.0195 UTC is 0.08 seconds after the ET 46. It is
      // 41.65 seconds before the native ET 1 at 13:15:58.668 UTC.
      InjectConversationEvent(
          @"{""IsNative"":true,""T"":""2018-06-21T09:15:17.0195082-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""14828""},""CId"":{""CId"":""14828"",""DId"":""4006"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":9,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":4,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""14828"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);

      // ET 47 with Cause 81 and DS 5 at 13:15:58.54 carries the same bridge ids. It is the last
      // event before the legs get their ET 1 events.
      InjectConversationEvent(
           @"{""T"":""2018-06-21T13:15:58.54"",""ET"":47,""Cause"":81,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""DId"":""4006"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":4,""Id"":""4011"",""CLID"":""Casey2 Example"",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},{""DT"":5,""Id"":""4006"",""CLID"":""Jordan Sample"",""DeviceCallid"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":15,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},{""DT"":9,""Id"":""4006"",""CLID"":""Jordan Sample"",""DeviceCallid"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""DS"":5,""CD"":1,""FSCId"":"""",""OLLU"":"""",""IsACD"":true,""OIP"":""10.47.32.159"",""MT"":2,""SS"":3,""BridgeAId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""BridgeBId"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.33.28.91"",""SiteId"":""ff19740a-faca-4672-ad2f-a0e2c29aa381""}", 2);

      // ET 1 with Cause 123 at 13:15:58.791Z for the second leg, whose GCId here is its own CId,
      // bfd64024…. The next event is the matching ET 1 for the first leg under 362723ab…, with the
      // same timestamp.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:58.791Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""bfd64024-d36a-4004-9e89-ca2aa1923af6""},""CId"":{""CId"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""FSCId"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""SS"":3}", 2);

      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:58.791Z"",""ET"":1,""Cause"":123,""CLD"":{""GCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e""},""CId"":{""CId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":5,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""362723ab-7c20-4b4d-a0a3-e4fe9b4aa63e"",""SS"":3}", 2);

      // ET 38 with Cause 122 for the second leg on 4006 at 13:15:59.041Z, with no DIds. It opens
      // the span that the ET 38 with Cause 123 closes further down.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:15:59.041Z"",""ET"":38,""Cause"":122,""CLD"":{""GCId"":""bfd64024-d36a-4004-9e89-ca2aa1923af6""},""CId"":{""CId"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""SS"":3}", 2);

      // Native ET 1 events stamped 09:15:58.668 and 09:15:58.769 at -04:00, that is 13:15:58.668
      // and 13:15:58.769 UTC, arrive after the 13:15:59.041Z event above: a third out-of-order
      // case. They differ only in the DT 2 entry, which is 4011 in the first and 4006 in the
      // second.
      InjectConversationEvent(
          @"{""IsNative"":true,""T"":""2018-06-21T09:15:58.6679973-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""14828""},""CId"":{""CId"":""14828"",""DId"":""4006"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":2,""Id"":""4011"",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""14828"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);

      InjectConversationEvent(
          @"{""IsNative"":true,""T"":""2018-06-21T09:15:58.7690616-04:00"",""ET"":1,""Cause"":105,""CLD"":{""GCId"":""14828""},""CId"":{""CId"":""14828"",""DId"":""4006"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""DIds"":[{""DT"":5,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},{""DT"":2,""Id"":""4006"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""}],""FSCId"":""14828"",""OIP"":""10.47.32.159"",""MT"":2,""SS"":3}", 2);

      // Three events for 3025 share the timestamp 13:16:02.029: ET 25, ET 27 and ET 30. They fall
      // after the call's ET 1 events and before the closing ET 38, and carry empty call ids.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:16:02.0290616Z"",""ET"":25,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":"""",""SS"":3}", 2);

      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:16:02.0290616Z"",""ET"":27,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":"""",""SS"":3}", 2);

      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:16:02.0290616Z"",""ET"":30,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""DIds"":[{""DT"":3,""Id"":""3025"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ab86c58e-31c9-463c-8916-799a82684eac""}],""FSCId"":"""",""SS"":3}", 2);

      // ET 38 with Cause 123 for the second leg at 13:16:28.614 closes the span opened at
      // 13:15:59.041, which is 29.57 seconds; from the ET 1 events at 13:15:58.791 it is 29.82
      // seconds. The work timer asserted for the second queue is 29.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:16:28.6140616Z"",""ET"":38,""Cause"":123,""CLD"":{""GCId"":""bfd64024-d36a-4004-9e89-ca2aa1923af6""},""CId"":{""CId"":""bfd64024-d36a-4004-9e89-ca2aa1923af6"",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""SS"":3}", 2);

      // ET 23 for 3025 at 13:16:35.132 and then for 4006 at 13:16:37.641 are the last events. Like
      // the opening pair for each device, they carry empty CId and GCId values.
      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:16:35.1320616Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:3025@10.47.32.159"",""DPkey"":""ab86c58e-31c9-463c-8916-799a82684eac""},""FSCId"":"""",""SS"":3}", 2);

      InjectConversationEvent(
          @"{""T"":""2018-06-21T13:16:37.6410616Z"",""ET"":23,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:4006@10.47.32.159"",""DPkey"":""475cda1d-17de-436d-bb05-44e368a2a25a""},""FSCId"":"""",""SS"":3}", 2);

      // new DateTime without a kind gives DateTimeKind.Unspecified. 09:15 is the hour and minute
      // that the -04:00 offset timestamps show, while the UTC-stamped events of the call read
      // 13:15.
      var expectedDate = new DateTime(2018, 6, 21, 09, 15, 0);
      // The as-cast yields null if the interval is of another type. The first property read on
      // q1Perf or q2Perf would then throw NullReferenceException instead of failing an assertion
      // with a message.
      var q1Perf = (fsQueue1.IntervalData.GetCreateInterval(expectedDate, false)) as QueueByPeriodData;

      var q2Perf = (fsQueue2.IntervalData.GetCreateInterval(expectedDate, false)) as QueueByPeriodData;
      
      
      // The totals are separate objects from the interval data. The *_15Min and *_60Min members
      // asserted below are checked next to the plain totals for the same queue.
      var q1Totals = fsQueue1.QueueTotals;
      var q2Totals = fsQueue2.QueueTotals;

      // Each check passes the actual value through string.Format into the failure text, because
      // Assert.IsTrue on its own reports only that the condition was false. The first queue
      // expects Offered 1 but ACDCount 0. InterflowCount is 1 with InterflowDuration 4, matching
      // the whole-second part of the 4.08-second 8021 span traced above.
      Assert.IsTrue(q1Perf.ACDCount == 0, string.Format("Expected q1Perf.ACDCount == 0 was [{0}]", q1Perf.ACDCount));
      Assert.IsTrue(q1Perf.Offered == 1, string.Format("Expected q1Perf.Offered == 1 was [{0}]", q1Perf.Offered));
      Assert.IsTrue(q1Perf.InterflowCount == 1, string.Format("Expected q1Perf.InterflowCount == 1 was [{0}]", q1Perf.InterflowCount));
      Assert.IsTrue(q1Perf.InterflowDuration == 4, string.Format("Expected q1Perf.InterflowDuration == 4 was [{0}]", q1Perf.InterflowDuration));
      Assert.IsTrue(q1Perf.TotalTTInt == 4, string.Format("Expected q1Perf.TotalTTInt == 4 was [{0}]", q1Perf.TotalTTInt));
      // ServiceCount is expected to be 1 on the first queue as well as the second, even though
      // only the second records the answer.
      Assert.IsTrue(q1Perf.ServiceCount == 1, string.Format("Expected q1Perf.ServiceCount == 1 was [{0}]", q1Perf.ServiceCount));

      // With InterflowCount 1 and InterflowDuration 4, an average of 4 is the total divided by a
      // count of 1. Both window averages are expected to match it.
      Assert.IsTrue(q1Totals.AvgIntf_15Min == 4, string.Format("Expected q1Totals.AvgIntf_15Min == 4 was [{0}]", q1Totals.AvgIntf_15Min));
      Assert.IsTrue(q1Totals.AvgIntf_60Min == 4, string.Format("Expected q1Totals.AvgIntf_60Min == 4 was [{0}]", q1Totals.AvgIntf_60Min));
      Assert.IsTrue(q1Totals.InterflowCount == 1, string.Format("Expected q1Totals.InterflowCount == 1 was [{0}]", q1Totals.InterflowCount));
      Assert.IsTrue(q1Totals.Interflowed_15Min == 1, string.Format("Expected q1Totals.Interflowed_15Min == 1 was [{0}]", q1Totals.Interflowed_15Min));
      
      // Offered is asserted as 1 in the interval data, in the totals and in both windows. If the
      // count moves to the second queue only, all four checks fail together.
      Assert.IsTrue(q1Totals.Interflowed_60Min == 1, string.Format("Expected q1Totals.Interflowed_60Min == 1 was [{0}]", q1Totals.Interflowed_60Min));
      Assert.IsTrue(q1Totals.Offered == 1, string.Format("Expected q1Totals.Offered == 1 was [{0}]", q1Totals.Offered));
      Assert.IsTrue(q1Totals.Offered_15Min == 1, string.Format("Expected q1Totals.Offered_15Min == 1 was [{0}]", q1Totals.Offered_15Min));
      Assert.IsTrue(q1Totals.Offered_60Min == 1, string.Format("Expected q1Totals.Offered_60Min == 1 was [{0}]", q1Totals.Offered_60Min));
      

      // The second queue takes the ACD count and one agent answer. AnsACDByAgentDuration of 42 is
      // the same figure as TotalTalk, so both follow the 41.6 to 41.9 second spans traced above.
      Assert.IsTrue(q2Perf.ACDCount == 1, string.Format("Expected q2Perf.ACDCount == 1 was [{0}]", q2Perf.ACDCount));
      Assert.IsTrue(q2Perf.Offered == 1, string.Format("Expected q2Perf.Offered == 1 was [{0}]", q2Perf.Offered));
      Assert.IsTrue(q2Perf.AnsACDByAgentCount == 1, string.Format("Expected q2Perf.AnsACDByAgentCount == 1 was [{0}]", q2Perf.AnsACDByAgentCount));
      Assert.IsTrue(q2Perf.AnsACDByAgentDuration == 42, string.Format("Expected q2Perf.AnsACDByAgentDuration == 42 was [{0}]", q2Perf.AnsACDByAgentDuration));
      Assert.IsTrue(q2Perf.AnsBy1Count == 1, string.Format("Expected q2Perf.AnsBy1Count == 1 was [{0}]", q2Perf.AnsBy1Count));

      // WkTimerByAgentCount 1 with duration 29 corresponds to the 29.57-second span between the
      // two ET 38 events for the second leg.
      Assert.IsTrue(q2Perf.ServiceCount == 1, string.Format("Expected q2Perf.ServiceCount == 1 was [{0}]", q2Perf.ServiceCount));
      Assert.IsTrue(q2Perf.TotalTalk == 42, string.Format("Expected q2Perf.TotalTalk == 42 was [{0}]", q2Perf.TotalTalk));
      Assert.IsTrue(q2Perf.TotalTTAns == 4, string.Format("Expected q2Perf.TotalTTAns == 4 was [{0}]", q2Perf.TotalTTAns));
      Assert.IsTrue(q2Perf.WkTimerByAgentCount == 1, string.Format("Expected q2Perf.WkTimerByAgentCount  == 1 was [{0}]", q2Perf.WkTimerByAgentCount));
      Assert.IsTrue(q2Perf.WkTimerByAgentDuration == 29, string.Format("Expected q2Perf.WkTimerByAgentDuration  == 29 was [{0}]", q2Perf.WkTimerByAgentDuration));

      // Answered is expected to be 1 overall and in both windows, alongside Ans1Count 1.
      Assert.IsTrue(q2Totals.Ans1Count == 1, string.Format("Expected q2Totals.Ans1Count  == 1 was [{0}]", q2Totals.Ans1Count));
      Assert.IsTrue(q2Totals.Answered == 1, string.Format("Expected q2Totals.Answered == 1 was [{0}]", q2Totals.Answered));
      Assert.IsTrue(q2Totals.Answered_15Min == 1, string.Format("Expected q2Totals.Answered_15Min == 1 was [{0}]", q2Totals.Answered_15Min));
      Assert.IsTrue(q2Totals.Answered_60Min == 1, string.Format("Expected q2Totals.Answered_60Min == 1 was [{0}]", q2Totals.Answered_60Min));

      // ASA_15Min, ASA_60Min and AverageSpeedOfAnswer of 4 equal TotalTTAns 4 divided by one
      // answered call. In the same way, the three talk averages of 42 are TotalTalk 42 over that
      // one call.
      Assert.IsTrue(q2Totals.ASA_15Min == 4, string.Format("Expected q2Totals.ASA_15Min  == 4 was [{0}]", q2Totals.ASA_15Min));
      Assert.IsTrue(q2Totals.ASA_60Min == 4, string.Format("Expected q2Totals.ASA_60Min   == 4 was [{0}]", q2Totals.ASA_60Min));
      Assert.IsTrue(q2Totals.AverageSpeedOfAnswer == 4, string.Format("Expected q2Totals.AverageSpeedOfAnswer   == 4 was [{0}]", q2Totals.AverageSpeedOfAnswer));
      Assert.IsTrue(q2Totals.AvgTalkTime == 42, string.Format("Expected q2Totals.AvgTalkTime == 42 was [{0}]", q2Totals.AvgTalkTime));
      Assert.IsTrue(q2Totals.AvgTalk_15Min == 42, string.Format("Expected q2Totals.AvgTalk_15Min == 42 was [{0}]", q2Totals.AvgTalk_15Min));
      Assert.IsTrue(q2Totals.AvgTalk_60Min == 42, string.Format("Expected q2Totals.AvgTalk_60Min == 42 was [{0}]", q2Totals.AvgTalk_60Min));
      // Offered 1 on the second queue, together with Offered 1 on the first, means the single call
      // is counted as offered once on each queue.
      Assert.IsTrue(q2Totals.Offered == 1, string.Format("Expected q2Totals.Offered == 1 was [{0}]", q2Totals.Offered));
      Assert.IsTrue(q2Totals.Offered_15Min == 1, string.Format("Expected q2Totals.Offered_15Min == 1 was [{0}]", q2Totals.Offered_15Min));
      Assert.IsTrue(q2Totals.Offered_60Min == 1, string.Format("Expected q2Totals.Offered_60Min == 1 was [{0}]", q2Totals.Offered_60Min));

      // TotalWorktimer 29 in the totals matches WkTimerByAgentDuration in the interval data.
      // TTAns_15Min and TTAns_60Min repeat TotalTTAns 4, because only one answered call
      // contributes.
      Assert.IsTrue(q2Totals.ServiceCount == 1, string.Format("Expected q2Totals.ServiceCount == 1 was [{0}]", q2Totals.ServiceCount));
      Assert.IsTrue(q2Totals.TotalTalk == 42, string.Format("Expected q2Totals.TotalTalk  == 42 was [{0}]", q2Totals.TotalTalk));
      Assert.IsTrue(q2Totals.TotalTTAns == 4, string.Format("Expected q2Totals.TotalTTAns  == 4 was [{0}]", q2Totals.TotalTTAns));
      Assert.IsTrue(q2Totals.TotalWorktimer == 29, string.Format("Expected q2Totals.TotalWorktimer == 29 was [{0}]", q2Totals.TotalWorktimer));
      Assert.IsTrue(q2Totals.TTAns_15Min == 4, string.Format("Expected q2Totals.TTAns_15Min == 4 was [{0}]", q2Totals.TTAns_15Min));
      Assert.IsTrue(q2Totals.TTAns_60Min == 4, string.Format("Expected q2Totals.TTAns_60Min == 4 was [{0}]", q2Totals.TTAns_60Min));
  }

 }
}

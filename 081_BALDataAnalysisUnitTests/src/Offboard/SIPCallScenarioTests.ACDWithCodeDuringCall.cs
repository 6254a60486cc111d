/*
 * Replays one recorded call scenario through the offboard analyser and checks the statistics it
 * produces. After SetupInhouseConfig, the test injects a fixed stream of JSON conversation events
 * in the order written. The stream holds MonitorSet events for five devices, per-device events for
 * 3025 and 4006, and a call under one GUID call id that is addressed to 9912000 and then 8021. It
 * goes on with a second GUID call id for 3025 that is bridged to the first, native events under
 * the numeric call id 29415, and end-of-call events. The stream mixes -05:00, Z and zone-less
 * timestamps and is not sorted by time. Every later read depends on state left by the injections,
 * so setup, injections and assertions must run in that order.
 */
using System;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// Runs the whole scenario in one method: configuration, a fixed event stream, then checks
        /// on agent, queue, account-code and agent-by-queue figures for a single period. Every
        /// assertion reads state left behind by the injections, so the checks cannot be split into
        /// separate tests without replaying the full stream in each.
        /// </summary>
        [Test]
        public void ACDWithCodeDuringCall()
        {
            // Configuration comes first because every later event is processed against it. The 60
            // passed here is the same figure that WkTimerByAgentDuration is expected to equal at
            // the end, so a change to this argument needs that assertion checked as well.
            this.SetupInhouseConfig(60);
            // The stream opens with five IsNative events, all ET 50 with Cause 138 and UD
            // MonitorSet, one for each of the device Ids 3007, 3006, 3025, 3003 and 4006. Each
            // carries a single DT 15 entry naming the device itself. All are stamped before any
            // other event, so these devices are already in play when call traffic begins. Every
            // InjectConversationEvent call in this method passes 2 as its second argument.
            this.InjectConversationEvent(@"{
  ""IsNative"": true,
  ""T"": ""2018-03-09T09:55:31.6968125-05:00"",
  ""ET"": 50,
  ""Cause"": 138,
  ""CId"": {
    ""CId"": """",
    ""DId"": ""3007"",
    ""DPkey"": ""3f1b865d-a3e2-4b33-a635-22b64fbddf43""
  },
  ""DIds"": [
    {
      ""DT"": 15,
      ""Id"": ""3007"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""3f1b865d-a3e2-4b33-a635-22b64fbddf43""
    }
  ],
  ""UD"": ""MonitorSet"",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3
}", 2);
            // Same shape as the previous event; only T, DId, Id and the device key differ.
            this.InjectConversationEvent(@"{
  ""IsNative"": true,
  ""T"": ""2018-03-09T09:55:31.9169594-05:00"",
  ""ET"": 50,
  ""Cause"": 138,
  ""CId"": {
    ""CId"": """",
    ""DId"": ""3006"",
    ""DPkey"": ""9847c3d9-8631-4396-820c-b34afb0a257d""
  },
  ""DIds"": [
    {
      ""DT"": 15,
      ""Id"": ""3006"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""9847c3d9-8631-4396-820c-b34afb0a257d""
    }
  ],
  ""UD"": ""MonitorSet"",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3
}", 2);
            // The 3025 device introduced here is the one the call ends up on. Its DPkey reappears
            // in the ET 22 and ET 28 pair, in the ET 9 and ET 3 events, on the second call id's
            // events, and in the closing ET 23 event.
            this.InjectConversationEvent(@"{
  ""IsNative"": true,
  ""T"": ""2018-03-09T09:55:31.9679936-05:00"",
  ""ET"": 50,
  ""Cause"": 138,
  ""CId"": {
    ""CId"": """",
    ""DId"": ""3025"",
    ""DPkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
  },
  ""DIds"": [
    {
      ""DT"": 15,
      ""Id"": ""3025"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    }
  ],
  ""UD"": ""MonitorSet"",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3
}", 2);
            // Stamped with exactly the same T as the 3025 event before it; the two are simply
            // injected in the order written.
            this.InjectConversationEvent(@"{
  ""IsNative"": true,
  ""T"": ""2018-03-09T09:55:31.9679936-05:00"",
  ""ET"": 50,
  ""Cause"": 138,
  ""CId"": {
    ""CId"": """",
    ""DId"": ""3003"",
    ""DPkey"": ""6ebecdd3-3702-4846-927a-e34ffddf67f1""
  },
  ""DIds"": [
    {
      ""DT"": 15,
      ""Id"": ""3003"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""6ebecdd3-3702-4846-927a-e34ffddf67f1""
    }
  ],
  ""UD"": ""MonitorSet"",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3
}", 2);
            // 4006 gets its own ET 22 and ET 28 pair a little later, with a different GRP key from
            // 3025, and no event after that pair names it again.
            this.InjectConversationEvent(@"{
  ""IsNative"": true,
  ""T"": ""2018-03-09T09:55:31.9689944-05:00"",
  ""ET"": 50,
  ""Cause"": 138,
  ""CId"": {
    ""CId"": """",
    ""DId"": ""4006"",
    ""DPkey"": ""aac7f9f0-717d-47ed-942e-d5616cd43e8a""
  },
  ""DIds"": [
    {
      ""DT"": 15,
      ""Id"": ""4006"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""aac7f9f0-717d-47ed-942e-d5616cd43e8a""
    }
  ],
  ""UD"": ""MonitorSet"",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3
}", 2);
            // An ET 22 event with empty CId and GCId, addressed to the SIP form of 3025's Id with
            // the same DPkey as the native event. An ET 23 with the same empty ids and DId is the
            // very last event injected, so the two bracket all the call traffic in between.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:06.2929944Z"",
  ""ET"": 22,
  ""Cause"": 120,
  ""CLD"": {
    ""GCId"": """"
  },
  ""CId"": {
    ""CId"": """",
    ""DId"": ""sip:3025@10.47.32.159"",
    ""DPkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
  },
  ""FSCId"": """",
  ""SS"": 3
}", 2);
            // The ET 28 follow-up for 3025 shares the ET 22 timestamp and adds a DT 3 entry plus a
            // GRP list with one key. That key is the DevicePkey later carried by the DT 9 entry of
            // the ET 9 event, which ties that event back to 3025.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:06.2929944Z"",
  ""ET"": 28,
  ""Cause"": 120,
  ""CLD"": {
    ""GCId"": """"
  },
  ""CId"": {
    ""CId"": """",
    ""DId"": ""sip:3025@10.47.32.159"",
    ""DPkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
  },
  ""DIds"": [
    {
      ""DT"": 3,
      ""Id"": ""3025"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    }
  ],
  ""FSCId"": """",
  ""SS"": 3,
  ""GRP"": [
    ""e1008140-2e7d-43cf-bb16-add9f58b207c""
  ]
}", 2);
            // The same ET 22 and ET 28 pairing is repeated for 4006 three seconds later; the GRP
            // key given to 4006 is not referred to anywhere else in the stream.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:09.2969944Z"",
  ""ET"": 22,
  ""Cause"": 120,
  ""CLD"": {
    ""GCId"": """"
  },
  ""CId"": {
    ""CId"": """",
    ""DId"": ""sip:4006@10.47.32.159"",
    ""DPkey"": ""aac7f9f0-717d-47ed-942e-d5616cd43e8a""
  },
  ""FSCId"": """",
  ""SS"": 3
}", 2);
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:09.2969944Z"",
  ""ET"": 28,
  ""Cause"": 120,
  ""CLD"": {
    ""GCId"": """"
  },
  ""CId"": {
    ""CId"": """",
    ""DId"": ""sip:4006@10.47.32.159"",
    ""DPkey"": ""aac7f9f0-717d-47ed-942e-d5616cd43e8a""
  },
  ""DIds"": [
    {
      ""DT"": 3,
      ""Id"": ""4006"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""aac7f9f0-717d-47ed-942e-d5616cd43e8a""
    }
  ],
  ""FSCId"": """",
  ""SS"": 3,
  ""GRP"": [
    ""e60aae46-ee8d-44f2-a39b-2314d9855862""
  ]
}", 2);
            // The call begins here. It is an ET 21 under a GUID call id that serves as GCId for
            // most later events, addressed to DId 9912000. Its four DIds entries give 2998 as DT 4
            // with a CLID, 9912000 as DT 5 carrying the call id and key, 2998 again as DT 15, and
            // an empty DT 9. The T value has no zone suffix, unlike the Z and -05:00 stamps used
            // elsewhere.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.052"",
  ""ET"": 21,
  ""Cause"": 120,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""9912000"",
    ""DPkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
  },
  ""DIds"": [
    {
      ""DT"": 4,
      ""Id"": ""2998"",
      ""CLID"": ""K.MiVCR"",
      ""DeviceCallid"": """"
    },
    {
      ""DT"": 5,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    },
    {
      ""DT"": 15,
      ""Id"": ""2998"",
      ""CLID"": """",
      ""DeviceCallid"": """"
    },
    {
      ""DT"": 9,
      ""Id"": """",
      ""CLID"": """",
      ""DeviceCallid"": """"
    }
  ],
  ""DS"": 1,
  ""CD"": 1,
  ""FSCId"": """",
  ""OLLU"": """",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3,
  ""ConferenceID"": """",
  ""SMACId"": """",
  ""HostIP"": ""10.33.28.91""
}", 2);
            // Same call and timestamp as the ET 21 event, now ET 10 with DS 3. The DT 15 entry for
            // 2998 now carries the call id, where it was empty before.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.052"",
  ""ET"": 10,
  ""Cause"": 120,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""9912000"",
    ""DPkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
  },
  ""DIds"": [
    {
      ""DT"": 4,
      ""Id"": ""2998"",
      ""CLID"": ""K.MiVCR"",
      ""DeviceCallid"": """"
    },
    {
      ""DT"": 5,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    },
    {
      ""DT"": 15,
      ""Id"": ""2998"",
      ""CLID"": """",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617""
    },
    {
      ""DT"": 9,
      ""Id"": """",
      ""CLID"": """",
      ""DeviceCallid"": """"
    }
  ],
  ""DS"": 3,
  ""CD"": 1,
  ""FSCId"": """",
  ""OLLU"": """",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3,
  ""ConferenceID"": """",
  ""SMACId"": """",
  ""HostIP"": ""10.33.28.91""
}", 2);
            // Unlike every other event in the stream, this one has no ET key. The rest of its body
            // repeats the previous event apart from Cause 77.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.052"",
  ""Cause"": 77,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""9912000"",
    ""DPkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
  },
  ""DIds"": [
    {
      ""DT"": 4,
      ""Id"": ""2998"",
      ""CLID"": ""K.MiVCR"",
      ""DeviceCallid"": """"
    },
    {
      ""DT"": 5,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    },
    {
      ""DT"": 15,
      ""Id"": ""2998"",
      ""CLID"": """",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617""
    },
    {
      ""DT"": 9,
      ""Id"": """",
      ""CLID"": """",
      ""DeviceCallid"": """"
    }
  ],
  ""DS"": 3,
  ""CD"": 1,
  ""FSCId"": """",
  ""OLLU"": """",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3,
  ""ConferenceID"": """",
  ""SMACId"": """",
  ""HostIP"": ""10.33.28.91""
}", 2);
            // A second ET 10 for the same call, 99 ms later (22.052 to 22.151 in the seconds
            // field), with the same DIds and DS 3 as the first.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.151"",
  ""ET"": 10,
  ""Cause"": 120,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""9912000"",
    ""DPkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
  },
  ""DIds"": [
    {
      ""DT"": 4,
      ""Id"": ""2998"",
      ""CLID"": ""K.MiVCR"",
      ""DeviceCallid"": """"
    },
    {
      ""DT"": 5,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    },
    {
      ""DT"": 15,
      ""Id"": ""2998"",
      ""CLID"": """",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617""
    },
    {
      ""DT"": 9,
      ""Id"": """",
      ""CLID"": """",
      ""DeviceCallid"": """"
    }
  ],
  ""DS"": 3,
  ""CD"": 1,
  ""FSCId"": """",
  ""OLLU"": """",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3,
  ""ConferenceID"": """",
  ""SMACId"": """",
  ""HostIP"": ""10.33.28.91""
}", 2);
            // ET 6 with Cause 77 and DS 16 at the same instant as the preceding ET 10; the
            // addressed device is still 9912000.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.151"",
  ""ET"": 6,
  ""Cause"": 77,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""9912000"",
    ""DPkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
  },
  ""DIds"": [
    {
      ""DT"": 4,
      ""Id"": ""2998"",
      ""CLID"": ""K.MiVCR"",
      ""DeviceCallid"": """"
    },
    {
      ""DT"": 5,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    },
    {
      ""DT"": 15,
      ""Id"": ""2998"",
      ""CLID"": """",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617""
    },
    {
      ""DT"": 9,
      ""Id"": """",
      ""CLID"": """",
      ""DeviceCallid"": """"
    }
  ],
  ""DS"": 16,
  ""CD"": 1,
  ""FSCId"": """",
  ""OLLU"": """",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3,
  ""ConferenceID"": """",
  ""SMACId"": """",
  ""HostIP"": ""10.33.28.91""
}", 2);
            // ET 42 for 9912000 with a single DT 3 entry and a Z-suffixed stamp at 22.402. That is
            // later than the nine ET 36 events injected right after it, which are stamped from
            // 22.219 to 22.221, so this part of the stream is not in timestamp order.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.402Z"",
  ""ET"": 42,
  ""Cause"": 120,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""9912000"",
    ""DPkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
  },
  ""DIds"": [
    {
      ""DT"": 3,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    }
  ],
  ""CD"": 1,
  ""FSCId"": """",
  ""SS"": 3
}", 2);
            // The first of nine ET 36 events with Cause 80 on the same call. Each carries one
            // CallDetail MI item whose CT is a UTF-16-declared XML fragment holding a single
            // element; this one holds the global call id itself.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.2193503Z"",
  ""ET"": 36,
  ""Cause"": 80,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""9912000"",
    ""DPkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
  },
  ""DIds"": [
    {
      ""DT"": 3,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    }
  ],
  ""MI"": [
    {
      ""CTSt"": ""CallDetail"",
      ""CT"": ""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>a9b51326-991a-4741-81c5-936dc39cf617</GlobalCallId>""
    }
  ],
  ""SS"": 3
}", 2);
            // The element here holds 2998, the same value as the DT 4 Id in the call's DIds.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.2193503Z"",
  ""ET"": 36,
  ""Cause"": 80,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""9912000"",
    ""DPkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
  },
  ""DIds"": [
    {
      ""DT"": 3,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    }
  ],
  ""MI"": [
    {
      ""CTSt"": ""CallDetail"",
      ""CT"": ""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>2998</PFANI>""
    }
  ],
  ""SS"": 3
}", 2);
            // The same 2998 value under a different element name. Each detail arrives as its own
            // event rather than as several MI items in one event.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.2203512Z"",
  ""ET"": 36,
  ""Cause"": 80,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""9912000"",
    ""DPkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
  },
  ""DIds"": [
    {
      ""DT"": 3,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    }
  ],
  ""MI"": [
    {
      ""CTSt"": ""CallDetail"",
      ""CT"": ""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>2998</ANI>""
    }
  ],
  ""SS"": 3
}", 2);
            // A third element carrying 2998, stamped at the same instant as the previous detail.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.2203512Z"",
  ""ET"": 36,
  ""Cause"": 80,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""9912000"",
    ""DPkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
  },
  ""DIds"": [
    {
      ""DT"": 3,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    }
  ],
  ""MI"": [
    {
      ""CTSt"": ""CallDetail"",
      ""CT"": ""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>2998</PhoneNumber>""
    }
  ],
  ""SS"": 3
}", 2);
            // This detail and the next one hold 9912000, the DId the call was first addressed to.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.2203512Z"",
  ""ET"": 36,
  ""Cause"": 80,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""9912000"",
    ""DPkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
  },
  ""DIds"": [
    {
      ""DT"": 3,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    }
  ],
  ""MI"": [
    {
      ""CTSt"": ""CallDetail"",
      ""CT"": ""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>9912000</PFDNIS>""
    }
  ],
  ""SS"": 3
}", 2);
            // The second 9912000 detail, under a different element name from the one before.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.2203512Z"",
  ""ET"": 36,
  ""Cause"": 80,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""9912000"",
    ""DPkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
  },
  ""DIds"": [
    {
      ""DT"": 3,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    }
  ],
  ""MI"": [
    {
      ""CTSt"": ""CallDetail"",
      ""CT"": ""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>9912000</DNIS>""
    }
  ],
  ""SS"": 3
}", 2);
            // Repeats the global call id under another element name. Its stamp moves on to
            // 22.2213517, the last of the three stamps shared by the ET 36 group.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.2213517Z"",
  ""ET"": 36,
  ""Cause"": 80,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""9912000"",
    ""DPkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
  },
  ""DIds"": [
    {
      ""DT"": 3,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    }
  ],
  ""MI"": [
    {
      ""CTSt"": ""CallDetail"",
      ""CT"": ""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>a9b51326-991a-4741-81c5-936dc39cf617</TicketId>""
    }
  ],
  ""SS"": 3
}", 2);
            // This detail and the next one carry the CLID value that the DT 4 entry for 2998 shows
            // in the call's DIds.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.2213517Z"",
  ""ET"": 36,
  ""Cause"": 80,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""9912000"",
    ""DPkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
  },
  ""DIds"": [
    {
      ""DT"": 3,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    }
  ],
  ""MI"": [
    {
      ""CTSt"": ""CallDetail"",
      ""CT"": ""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>K.MiVCR</PFCALLERNAME>""
    }
  ],
  ""SS"": 3
}", 2);
            // Last of the ET 36 group; after it the stream returns to the call's own progress at
            // 22.271.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.2213517Z"",
  ""ET"": 36,
  ""Cause"": 80,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""9912000"",
    ""DPkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
  },
  ""DIds"": [
    {
      ""DT"": 3,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    }
  ],
  ""MI"": [
    {
      ""CTSt"": ""CallDetail"",
      ""CT"": ""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>K.MiVCR</CallerName>""
    }
  ],
  ""SS"": 3
}", 2);
            // ET 10 at 22.271 moves the addressed device to DId 8021 with its own DPkey, while the
            // DT 5 entry in DIds still names 9912000. This is the first event in the stream with a
            // SiteId field.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.271"",
  ""ET"": 10,
  ""Cause"": 120,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""8021"",
    ""DPkey"": ""034a0313-742b-4ace-aaa7-f223f724bfa9""
  },
  ""DIds"": [
    {
      ""DT"": 4,
      ""Id"": ""2998"",
      ""CLID"": ""K.MiVCR"",
      ""DeviceCallid"": """"
    },
    {
      ""DT"": 5,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    },
    {
      ""DT"": 15,
      ""Id"": ""2998"",
      ""CLID"": """",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617""
    },
    {
      ""DT"": 9,
      ""Id"": """",
      ""CLID"": """",
      ""DeviceCallid"": """"
    }
  ],
  ""DS"": 3,
  ""CD"": 1,
  ""FSCId"": """",
  ""OLLU"": """",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3,
  ""ConferenceID"": """",
  ""SMACId"": """",
  ""HostIP"": ""10.33.28.91"",
  ""SiteId"": ""ff19740a-faca-4672-ad2f-a0e2c29aa381""
}", 2);
            // ET 12 with Cause 103 and DS 5, at the same instant as the ET 10. This is the first
            // event with IsACD set, and DT 5 now names 8021 instead of 9912000.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.271"",
  ""ET"": 12,
  ""Cause"": 103,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""8021"",
    ""DPkey"": ""034a0313-742b-4ace-aaa7-f223f724bfa9""
  },
  ""DIds"": [
    {
      ""DT"": 4,
      ""Id"": ""2998"",
      ""CLID"": ""K.MiVCR"",
      ""DeviceCallid"": """"
    },
    {
      ""DT"": 5,
      ""Id"": ""8021"",
      ""CLID"": """",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
      ""DevicePkey"": ""034a0313-742b-4ace-aaa7-f223f724bfa9""
    },
    {
      ""DT"": 15,
      ""Id"": ""2998"",
      ""CLID"": """",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617""
    },
    {
      ""DT"": 9,
      ""Id"": """",
      ""CLID"": """",
      ""DeviceCallid"": """"
    }
  ],
  ""DS"": 5,
  ""CD"": 1,
  ""FSCId"": """",
  ""OLLU"": """",
  ""IsACD"": true,
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3,
  ""ConferenceID"": """",
  ""SMACId"": """",
  ""HostIP"": ""10.33.28.91"",
  ""SiteId"": ""ff19740a-faca-4672-ad2f-a0e2c29aa381""
}", 2);
            // ET 43 for 9912000 with a single DT 3 entry, the counterpart on the same device to
            // the earlier ET 42.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.521Z"",
  ""ET"": 43,
  ""Cause"": 120,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""9912000"",
    ""DPkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
  },
  ""DIds"": [
    {
      ""DT"": 3,
      ""Id"": ""9912000"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""3f0441b3-92a7-401b-ad9f-dbfafbbfb68d""
    }
  ],
  ""CD"": 1,
  ""FSCId"": """",
  ""SS"": 3
}", 2);
            // ET 12 with Cause 77 addressed to 8021, whose DIds lists the same DT 13 entry twice.
            // FSCId now holds the call id, where earlier events of this call left it empty.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:22.521Z"",
  ""ET"": 12,
  ""Cause"": 77,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""8021"",
    ""DPkey"": ""034a0313-742b-4ace-aaa7-f223f724bfa9""
  },
  ""DIds"": [
    {
      ""DT"": 13,
      ""Id"": ""8021"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""034a0313-742b-4ace-aaa7-f223f724bfa9""
    },
    {
      ""DT"": 13,
      ""Id"": ""8021"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""034a0313-742b-4ace-aaa7-f223f724bfa9""
    }
  ],
  ""FSCId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
  ""SS"": 3
}", 2);
            // ET 9 at 23.273 addressed to the SIP form of 3025. Its DT 9 entry has Id 1 and a
            // DevicePkey equal to the GRP key that 3025's ET 28 event carried, and a DT 4 entry
            // names 2998.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:23.273Z"",
  ""ET"": 9,
  ""Cause"": 77,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""sip:3025@10.47.32.159"",
    ""DPkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
  },
  ""DIds"": [
    {
      ""DT"": 9,
      ""Id"": ""1"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""e1008140-2e7d-43cf-bb16-add9f58b207c""
    },
    {
      ""DT"": 4,
      ""Id"": ""2998"",
      ""CLID"": """",
      ""DeviceCallid"": """"
    }
  ],
  ""FSCId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
  ""SS"": 3
}", 2);
            // ET 3 with Cause 39, a quarter second later, names 8021 as DT 13 and 3025 as DT 5 in
            // the same event, linking the 8021 leg to device 3025.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:23.525Z"",
  ""ET"": 3,
  ""Cause"": 39,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""8021"",
    ""DPkey"": ""034a0313-742b-4ace-aaa7-f223f724bfa9""
  },
  ""DIds"": [
    {
      ""DT"": 13,
      ""Id"": ""8021"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""034a0313-742b-4ace-aaa7-f223f724bfa9""
    },
    {
      ""DT"": 5,
      ""Id"": ""3025"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    }
  ],
  ""FSCId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
  ""SS"": 3
}", 2);
            // A second GUID call id starts here under ET 21, with DId 2998 and no DPkey, while
            // GCId keeps the first call's id. Its DT 4 entry carries the first call id and its DT
            // 5 entry for 3025 carries the new one, so both ids appear in one event. CD is 2 here,
            // against 1 on the first call's events.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:23.892"",
  ""ET"": 21,
  ""Cause"": 120,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""805cd824-d6bf-4376-83df-58617a850371"",
    ""DId"": ""2998""
  },
  ""DIds"": [
    {
      ""DT"": 4,
      ""Id"": ""2998"",
      ""CLID"": ""K.MiVCR"",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617""
    },
    {
      ""DT"": 5,
      ""Id"": ""3025"",
      ""CLID"": ""Outbound Call"",
      ""DeviceCallid"": ""805cd824-d6bf-4376-83df-58617a850371"",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    },
    {
      ""DT"": 15,
      ""Id"": ""2998"",
      ""CLID"": """",
      ""DeviceCallid"": """"
    },
    {
      ""DT"": 9,
      ""Id"": ""3025"",
      ""CLID"": ""Outbound Call"",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    }
  ],
  ""DS"": 1,
  ""CD"": 2,
  ""FSCId"": """",
  ""OLLU"": """",
  ""IsACD"": true,
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3,
  ""ConferenceID"": """",
  ""SMACId"": """",
  ""HostIP"": ""10.33.28.91"",
  ""SiteId"": ""ff19740a-faca-4672-ad2f-a0e2c29aa381""
}", 2);
            // ET 10 on the second call id at 24.012 with DS 3. Apart from DS, it differs from the
            // ET 21 only in the CLID text for 3025 and the absence of the IsACD flag.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:24.012"",
  ""ET"": 10,
  ""Cause"": 120,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""805cd824-d6bf-4376-83df-58617a850371"",
    ""DId"": ""2998""
  },
  ""DIds"": [
    {
      ""DT"": 4,
      ""Id"": ""2998"",
      ""CLID"": ""K.MiVCR"",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617""
    },
    {
      ""DT"": 5,
      ""Id"": ""3025"",
      ""CLID"": ""Sam Rivera 3025"",
      ""DeviceCallid"": ""805cd824-d6bf-4376-83df-58617a850371"",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    },
    {
      ""DT"": 15,
      ""Id"": ""2998"",
      ""CLID"": """",
      ""DeviceCallid"": """"
    },
    {
      ""DT"": 9,
      ""Id"": ""3025"",
      ""CLID"": ""Sam Rivera 3025"",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    }
  ],
  ""DS"": 3,
  ""CD"": 2,
  ""FSCId"": """",
  ""OLLU"": """",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3,
  ""ConferenceID"": """",
  ""SMACId"": """",
  ""HostIP"": ""10.33.28.91"",
  ""SiteId"": ""ff19740a-faca-4672-ad2f-a0e2c29aa381""
}", 2);

            // A native ET 4 event for 3025 under the numeric call id 29415, stamped 09:56:23.948
            // at -05:00, which is 14:56:23.948 UTC. That instant is earlier than the two
            // second-call events injected just above it. Every native event from here on uses
            // 29415 as CId, GCId and FSCId.
            this.InjectConversationEvent(@"{
  ""IsNative"": true,
  ""T"": ""2018-03-09T09:56:23.9481375-05:00"",
  ""ET"": 4,
  ""Cause"": 77,
  ""CLD"": {
    ""GCId"": ""29415""
  },
  ""CId"": {
    ""CId"": ""29415"",
    ""DId"": ""3025"",
    ""DPkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
  },
  ""DIds"": [
    {
      ""DT"": 5,
      ""Id"": ""3025"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    },
    {
      ""DT"": 3,
      ""Id"": ""3025"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    },
    {
      ""DT"": 4,
      ""Id"": ""2998"",
      ""CLID"": """",
      ""DeviceCallid"": """"
    }
  ],
  ""FSCId"": ""29415"",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3
}", 2);
            // ET 6 with Cause 77 and DS 16 on the second call id at 28.332, still with CD 2 and
            // IsACD set.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:28.332"",
  ""ET"": 6,
  ""Cause"": 77,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""805cd824-d6bf-4376-83df-58617a850371"",
    ""DId"": ""2998""
  },
  ""DIds"": [
    {
      ""DT"": 4,
      ""Id"": ""2998"",
      ""CLID"": ""K.MiVCR"",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617""
    },
    {
      ""DT"": 5,
      ""Id"": ""3025"",
      ""CLID"": ""Sam Rivera 3025"",
      ""DeviceCallid"": ""805cd824-d6bf-4376-83df-58617a850371"",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    },
    {
      ""DT"": 15,
      ""Id"": ""2998"",
      ""CLID"": """",
      ""DeviceCallid"": """"
    },
    {
      ""DT"": 9,
      ""Id"": ""3025"",
      ""CLID"": ""Sam Rivera 3025"",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    }
  ],
  ""DS"": 16,
  ""CD"": 2,
  ""FSCId"": """",
  ""OLLU"": """",
  ""IsACD"": true,
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3,
  ""ConferenceID"": """",
  ""SMACId"": """",
  ""HostIP"": ""10.33.28.91"",
  ""SiteId"": ""ff19740a-faca-4672-ad2f-a0e2c29aa381""
}", 2);
            // ET 46, 20 ms later, is addressed to 3025 with its DPkey, switches CD back to 1 and
            // sets DS 15. It names both call ids: the first call's id as BridgeAId and the
            // second's as BridgeBId.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:28.352"",
  ""ET"": 46,
  ""Cause"": 120,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""805cd824-d6bf-4376-83df-58617a850371"",
    ""DId"": ""3025"",
    ""DPkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
  },
  ""DIds"": [
    {
      ""DT"": 4,
      ""Id"": ""2998"",
      ""CLID"": ""K.MiVCR"",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617""
    },
    {
      ""DT"": 5,
      ""Id"": ""3025"",
      ""CLID"": ""Sam Rivera 3025"",
      ""DeviceCallid"": ""805cd824-d6bf-4376-83df-58617a850371"",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    },
    {
      ""DT"": 15,
      ""Id"": ""2998"",
      ""CLID"": """",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617""
    },
    {
      ""DT"": 9,
      ""Id"": ""3025"",
      ""CLID"": ""Sam Rivera 3025"",
      ""DeviceCallid"": ""805cd824-d6bf-4376-83df-58617a850371"",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    }
  ],
  ""DS"": 15,
  ""CD"": 1,
  ""FSCId"": """",
  ""OLLU"": """",
  ""IsACD"": true,
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3,
  ""BridgeAId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
  ""BridgeBId"": ""805cd824-d6bf-4376-83df-58617a850371"",
  ""ConferenceID"": """",
  ""SMACId"": """",
  ""HostIP"": ""10.33.28.91"",
  ""SiteId"": ""ff19740a-faca-4672-ad2f-a0e2c29aa381""
}", 2);
            // Native ET 6 for 29415 at 14:56:28.479 UTC, just after the bridging event. Its DIds
            // list 3025 as both DT 9 and DT 5, and 2998 as DT 4.
            this.InjectConversationEvent(@"{
  ""IsNative"": true,
  ""T"": ""2018-03-09T09:56:28.4790253-05:00"",
  ""ET"": 6,
  ""Cause"": 77,
  ""CLD"": {
    ""GCId"": ""29415""
  },
  ""CId"": {
    ""CId"": ""29415"",
    ""DId"": ""3025"",
    ""DPkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
  },
  ""DIds"": [
    {
      ""DT"": 9,
      ""Id"": ""3025"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    },
    {
      ""DT"": 5,
      ""Id"": ""3025"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    },
    {
      ""DT"": 4,
      ""Id"": ""2998"",
      ""CLID"": """",
      ""DeviceCallid"": """"
    }
  ],
  ""FSCId"": ""29415"",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3
}", 2);
            // ET 35 with Cause 80 at 14:56:47.774Z, between the bridging event and the ET 47,
            // addressed to the SIP form of 3025 under the first call id. Its DT 1 entry with Id
            // 5432 appears nowhere else in the stream.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:56:47.7740253Z"",
  ""ET"": 35,
  ""Cause"": 80,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
    ""DId"": ""sip:3025@10.47.32.159"",
    ""DPkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
  },
  ""DIds"": [
    {
      ""DT"": 3,
      ""Id"": ""3025"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    },
    {
      ""DT"": 1,
      ""Id"": ""5432"",
      ""CLID"": """",
      ""DeviceCallid"": """"
    }
  ],
  ""FSCId"": """",
  ""SS"": 3
}", 2);
            // ET 47 at 14:57:20.671 repeats both bridge ids with DS 5, about 52.3 seconds after
            // the ET 46 event.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:57:20.671"",
  ""ET"": 47,
  ""Cause"": 120,
  ""CLD"": {
    ""GCId"": ""a9b51326-991a-4741-81c5-936dc39cf617""
  },
  ""CId"": {
    ""CId"": ""805cd824-d6bf-4376-83df-58617a850371"",
    ""DId"": ""3025"",
    ""DPkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
  },
  ""DIds"": [
    {
      ""DT"": 4,
      ""Id"": ""2998"",
      ""CLID"": ""K.MiVCR"",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617""
    },
    {
      ""DT"": 5,
      ""Id"": ""3025"",
      ""CLID"": ""Sam Rivera 3025"",
      ""DeviceCallid"": ""805cd824-d6bf-4376-83df-58617a850371"",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    },
    {
      ""DT"": 15,
      ""Id"": ""2998"",
      ""CLID"": """",
      ""DeviceCallid"": ""a9b51326-991a-4741-81c5-936dc39cf617""
    },
    {
      ""DT"": 9,
      ""Id"": ""3025"",
      ""CLID"": ""Sam Rivera 3025"",
      ""DeviceCallid"": ""805cd824-d6bf-4376-83df-58617a850371"",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    }
  ],
  ""DS"": 5,
  ""CD"": 1,
  ""FSCId"": """",
  ""OLLU"": """",
  ""IsACD"": true,
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3,
  ""BridgeAId"": ""a9b51326-991a-4741-81c5-936dc39cf617"",
  ""BridgeBId"": ""805cd824-d6bf-4376-83df-58617a850371"",
  ""ConferenceID"": """",
  ""SMACId"": """",
  ""HostIP"": ""10.33.28.91"",
  ""SiteId"": ""ff19740a-faca-4672-ad2f-a0e2c29aa381""
}", 2);
            // ET 1 with Cause 123. It is the first event whose GCId is the second call id rather
            // than the first, and its CId and FSCId hold that same id.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:57:20.921Z"",
  ""ET"": 1,
  ""Cause"": 123,
  ""CLD"": {
    ""GCId"": ""805cd824-d6bf-4376-83df-58617a850371""
  },
  ""CId"": {
    ""CId"": ""805cd824-d6bf-4376-83df-58617a850371"",
    ""DId"": ""sip:3025@10.47.32.159"",
    ""DPkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
  },
  ""FSCId"": ""805cd824-d6bf-4376-83df-58617a850371"",
  ""SS"": 3
}", 2);
            // Native ET 1 with Cause 105, stamped 14:57:20.789 UTC, which is earlier than the
            // Cause 123 event injected before it; its DT 2 entry names 2998.
            this.InjectConversationEvent(@"{
  ""IsNative"": true,
  ""T"": ""2018-03-09T09:57:20.7894629-05:00"",
  ""ET"": 1,
  ""Cause"": 105,
  ""CLD"": {
    ""GCId"": ""29415""
  },
  ""CId"": {
    ""CId"": ""29415"",
    ""DId"": ""3025"",
    ""DPkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
  },
  ""DIds"": [
    {
      ""DT"": 5,
      ""Id"": ""3025"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    },
    {
      ""DT"": 2,
      ""Id"": ""2998"",
      ""CLID"": """",
      ""DeviceCallid"": """"
    }
  ],
  ""FSCId"": ""29415"",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3
}", 2);
            // A second native Cause 105 event one millisecond later, the same except that its DT 2
            // entry names 3025 with its DevicePkey.
            this.InjectConversationEvent(@"{
  ""IsNative"": true,
  ""T"": ""2018-03-09T09:57:20.7904628-05:00"",
  ""ET"": 1,
  ""Cause"": 105,
  ""CLD"": {
    ""GCId"": ""29415""
  },
  ""CId"": {
    ""CId"": ""29415"",
    ""DId"": ""3025"",
    ""DPkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
  },
  ""DIds"": [
    {
      ""DT"": 5,
      ""Id"": ""3025"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    },
    {
      ""DT"": 2,
      ""Id"": ""3025"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    }
  ],
  ""FSCId"": ""29415"",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3
}", 2);
            // ET 38 with Cause 122 on the second call id at 14:57:21.040. The later ET 38 for the
            // same id has Cause 123 and is stamped 14:58:20.960, 59.92 seconds on, close to the 60
            // given to SetupInhouseConfig.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:57:21.0404628Z"",
  ""ET"": 38,
  ""Cause"": 122,
  ""CLD"": {
    ""GCId"": ""805cd824-d6bf-4376-83df-58617a850371""
  },
  ""CId"": {
    ""CId"": ""805cd824-d6bf-4376-83df-58617a850371"",
    ""DId"": ""sip:3025@10.47.32.159"",
    ""DPkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
  },
  ""SS"": 3
}", 2);
            // Native ET 1 with Cause 18 for 29415, the last native event in the stream.
            this.InjectConversationEvent(@"{
  ""IsNative"": true,
  ""T"": ""2018-03-09T09:57:21.0906594-05:00"",
  ""ET"": 1,
  ""Cause"": 18,
  ""CLD"": {
    ""GCId"": ""29415""
  },
  ""CId"": {
    ""CId"": ""29415"",
    ""DId"": ""3025"",
    ""DPkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
  },
  ""DIds"": [
    {
      ""DT"": 5,
      ""Id"": ""3025"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    },
    {
      ""DT"": 2,
      ""Id"": ""3025"",
      ""CLID"": """",
      ""DeviceCallid"": """",
      ""DevicePkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
    }
  ],
  ""FSCId"": ""29415"",
  ""OIP"": ""10.47.32.159"",
  ""MT"": 2,
  ""SS"": 3
}", 2);
            // The second ET 38 for the second call id, this time with Cause 123; no event is
            // stamped after it except the closing ET 23.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:58:20.9596594Z"",
  ""ET"": 38,
  ""Cause"": 123,
  ""CLD"": {
    ""GCId"": ""805cd824-d6bf-4376-83df-58617a850371""
  },
  ""CId"": {
    ""CId"": ""805cd824-d6bf-4376-83df-58617a850371"",
    ""DId"": ""sip:3025@10.47.32.159"",
    ""DPkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
  },
  ""SS"": 3
}", 2);
            // ET 23 with the same empty ids and SIP DId as the ET 22 event near the start, stamped
            // about 7.5 seconds after the last ET 38.
            this.InjectConversationEvent(@"{
  ""T"": ""2018-03-09T14:58:28.4806594Z"",
  ""ET"": 23,
  ""Cause"": 120,
  ""CLD"": {
    ""GCId"": """"
  },
  ""CId"": {
    ""CId"": """",
    ""DId"": ""sip:3025@10.47.32.159"",
    ""DPkey"": ""ab86c58e-31c9-463c-8916-799a82684eac""
  },
  ""FSCId"": """",
  ""SS"": 3
}", 2);

            // A local DateTime with unspecified kind. The call's UTC stamps from 14:56 to 14:58
            // fall at 09:56 to 09:58 under the -05:00 offset the native events use, after this
            // 09:45 value. The same value keys every lookup below.
            var period = new System.DateTime(2018, 3, 9, 9, 45, 0);
            // The account-code row for agent 1 and the fsClasscode device in that period. If the
            // helper returned null, the first assertion would throw NullReferenceException before
            // any message is shown.
            var agent1ByAccountCode = this.GetAccountCodeByAgentInterval(this.fsAgent1, this.fsClasscode, period);

            // Each message interpolates the actual value, so a failure reports what the analyser
            // produced instead of only saying the comparison was false.
            Assert.IsTrue(agent1ByAccountCode.ACDCount == 1, $"Expected agent1ByAccountCode.ACDCount == 1 was [{agent1ByAccountCode.ACDCount}]");
            // This method computes no duration itself. The 112 here, and the same 112 in every
            // duration and talk assertion below, comes from the analyser working over the injected
            // timestamps, so editing any T value above can change all of them at once.
            Assert.IsTrue(agent1ByAccountCode.ACDDuration == 112, $"Expected agent1ByAccountCode.ACDDuration == 112 was [{agent1ByAccountCode.ACDDuration}]");
            // The row must be attributed to the fsClasscode device; compare the agent-by-queue row
            // further down, whose Device is the agent.
            Assert.IsTrue(agent1ByAccountCode.Device.PKey == fsClasscode.PKey, $"Expected agent1ByAccountCode.Device.PKey == fsClasscode.PKey was [{agent1ByAccountCode.Device.PKey}]");

            // Same period and account-code device, but keyed on queue 1 instead of agent 1; the
            // expectations mirror the agent row one for one.
            var queueByAccountCode = this.GetAccountCodeByQueueInterval(this.fsQueue1, this.fsClasscode, period);

            Assert.IsTrue(queueByAccountCode.ACDCount == 1, $"Expected queueByAccountCode.ACDCount == 1 was [{queueByAccountCode.ACDCount}]");
            Assert.IsTrue(queueByAccountCode.ACDDuration == 112, $"Expected queueByAccountCode.ACDDuration == 112 was [{queueByAccountCode.ACDDuration}]");
            Assert.IsTrue(queueByAccountCode.Device.PKey == fsClasscode.PKey, $"Expected queueByAccountCode.Device.PKey == fsClasscode.PKey was [{queueByAccountCode.Device.PKey}]");

            // The agent's own interval totals for the period. Besides the ACD count and duration,
            // they expose account-code counters, and both are expected to be 1 for this single
            // call.
            var agent1Perf = this.fsAgent1.AgentByPeriod.GetCreateAgentInterval(period);

            Assert.IsTrue(agent1Perf.ACDCount == 1, $"Expected agent1Perf.ACDCount  == 1 was [{agent1Perf.ACDCount}]");
            Assert.IsTrue(agent1Perf.ACDDuration == 112, $"Expected agent1Perf.ACDDuration  == 112 was [{agent1Perf.ACDDuration}]");
            Assert.IsTrue(agent1Perf.ACDCountWithAccountCode == 1, $"Expected agent1Perf.ACDCountWithAccountCode == 1 was [{agent1Perf.ACDCountWithAccountCode}]");
            Assert.IsTrue(agent1Perf.InboundAccountCodesCount == 1, $"Expected agent1Perf.InboundAccountCodesCount == 1 was [{agent1Perf.InboundAccountCodesCount}]");

            // The as cast yields null if the interval object is of another type, and the following
            // assertions would then throw NullReferenceException rather than fail with their
            // messages.
            VoiceQueueByPeriodData queue1Perf = this.fsQueue1.IntervalData.GetCreateInterval(period, false) as VoiceQueueByPeriodData;

            Assert.IsTrue(queue1Perf.ACDCount == 1, $"Expected queue1Perf.ACDCount == 1 was [{queue1Perf.ACDCount}]");
            Assert.IsTrue(queue1Perf.AnsBy1Count == 1, $"Expected queue1Perf.AnsBy1Count == 1 was [{queue1Perf.AnsBy1Count}]");
            Assert.IsTrue(queue1Perf.AnsACDByAgentCount == 1, $"Expected queue1Perf.AnsACDByAgentCount == 1 was [{queue1Perf.AnsACDByAgentCount}]");
            Assert.IsTrue(queue1Perf.AnsACDByAgentDuration == 112, $"Expected queue1Perf.AnsACDByAgentDuration == 112 was [{queue1Perf.AnsACDByAgentDuration}]");
            Assert.IsTrue(queue1Perf.TotalTalk == 112, $"Expected queue1Perf.TotalTalk == 112 was [{queue1Perf.TotalTalk}]");
            // The same 5 is expected again below as qByAgent.ACDTimeToAns, for the same queue and
            // agent.
            Assert.IsTrue(queue1Perf.TotalTTAns == 5, $"Expected queue1Perf.TotalTTAns  == 5 was [{queue1Perf.TotalTTAns}]");
            Assert.IsTrue(queue1Perf.Offered == 1, $"Expected queue1Perf.Offered  == 1 was [{queue1Perf.Offered}]");
            Assert.IsTrue(queue1Perf.ServiceCount == 1, $"Expected queue1Perf.ServiceCount  == 1 was [{queue1Perf.ServiceCount}]");
            Assert.IsTrue(queue1Perf.WkTimerByAgentCount == 1, $"Expected queue1Perf.WkTimerByAgentCount  == 1 was [{queue1Perf.WkTimerByAgentCount}]");
            // Equals the 60 passed to SetupInhouseConfig at the top of the method.
            Assert.IsTrue(queue1Perf.WkTimerByAgentDuration == 60, $"Expected queue1Perf.WkTimerByAgentDuration  == 60 was [{queue1Perf.WkTimerByAgentDuration}]");

            // The queue's DeviceByDeviceManager row for agent 1, cast with as to AgentByQueueData;
            // a null from a type mismatch would surface as NullReferenceException in the next
            // assertion.
            AgentByQueueData qByAgent = this.fsQueue1.DeviceByDeviceManager.GetCreateData(this.fsAgent1) as AgentByQueueData;

            Assert.IsTrue(qByAgent.ACDCount == 1, $"Expected qByAgent.ACDCount == 1 was [{qByAgent.ACDCount}] ");
            Assert.IsTrue(qByAgent.ACDDuration == 112, $"Expected qByAgent.ACDDuration == 112 was [{qByAgent.ACDDuration}] ");
            Assert.IsTrue(qByAgent.ACDTimeToAns == 5, $"Expected qByAgent.ACDTimeToAns == 5 was [{qByAgent.ACDTimeToAns}] ");
            Assert.IsTrue(qByAgent.RequeueCount == 0, $"Expected qByAgent.RequeueCount == 0 was [{qByAgent.RequeueCount}] ");
            // Here Device is the agent, unlike the account-code rows above, where it is
            // fsClasscode.
            Assert.IsTrue(qByAgent.Device.PKey == fsAgent1.PKey, $"Expected qByAgent.Device.PKey == fsAgent1.PKey was [{qByAgent.Device.PKey}] ");

            // Runs after every statistic check and after the last injected event. AreEqual reports
            // both expected and actual values on failure, unlike the IsTrue checks above, which
            // depend on their messages.
            Assert.AreEqual(true, this.IsAllCallsFinished());
        }
    }
}

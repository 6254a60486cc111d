/*
 * Replays a recorded call scenario through one NUnit test as a long, time-ordered series of JSON
 * conversation events, after setting regional dialing rules, a native SIP PBX type, a node and two
 * agents. The events fall into phases: MonitorSet events for a batch of devices, paired ET 22 and
 * ET 28 events for devices 1406, 1405 and 1402, periodic ET 37 events keyed by the host, and then
 * the events of one call. That call's GCId, a GUID, ties together two legs, and a later ET 46
 * event names the two leg GUIDs as BridgeAId and BridgeBId. Events marked IsNative use numeric
 * CIds (66120 and 68532) instead of GUIDs and carry a -04:00 offset, while the others use Z or no
 * suffix. Every injection passes 2 as its second argument, the same node number UseNodeAs receives
 * first.
 */
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;
using log4net;
using System.Xml.Serialization;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        #region  Test Cases

        /// <summary>
        /// Takes no parameters and returns nothing; NUnit finds it through the Test attribute. It
        /// works on the class fields fsMedia1, fsAgent1 and fsAgent2. All configuration statements
        /// run before the first InjectConversationEvent call, so the settings, node and agents are
        /// in place before any event arrives.
        /// </summary>
        [Test]
        public void MIVC_486982()
        {
            // Sets the local number length range to 7 through 10 digits. Device ids in the events
            // below, such as 1406, have only four digits, so they fall below this minimum.
            fsMedia1.PhoneRegionalSettings.LocalNumberMinLength = 7;
            // UseNodeAs below receives the same 10 as its last argument and the same 7 before it.
            // Change both places together to keep node and media settings matching.
            fsMedia1.PhoneRegionalSettings.LocalNumberMaxLength = 10;
            // The prefix string 9 is repeated as the third argument of UseNodeAs two lines down.
            fsMedia1.PhoneRegionalSettings.OutboundDialingPrefix = "9";
            ((MediaServer)fsMedia1).PBXType = PbxType.NativeSip;
            // Node 2 is also the second argument of every InjectConversationEvent call in this
            // test. The address argument is the one that appears as OIP in the events and as DId
            // in the ET 37 events. The last three arguments repeat the prefix and the length range
            // just set on fsMedia1.
            UseNodeAs(2, "10.46.56.146","9",7,10);
            // Because of ref, SetCurrentAgentAs can replace the fsAgent1 field itself, not only
            // change the object it refers to. The third argument, 1406, is the device id used as
            // DId by the later agent and call events. Its DPkey in those events matches the
            // MonitorSet event for 1406.
            this.SetCurrentAgentAs(ref this.fsAgent1, "11406", "1406", "agent1", "agent1");
            // Registers device 1405, the other party of the call below, the same way through
            // fsAgent2. Device 1402 also gets ET 22 and ET 28 events further down, but no
            // SetCurrentAgentAs call is made for it.
            this.SetCurrentAgentAs(ref this.fsAgent2, "11405", "1405", "agent2", "agent2");

            #region Raw Logs
            //Data Analysis Server Machine: 10.64.244.97
            //Backing Servers: 10.46.56.140
            // 0. WorkGroup 300000 in CC 400000
            //Agent: AdFS Login: agent1 
            // $. Monitor all devices : 
            //10.46.56.146 setup log file index, main.log.20190930-122935
            //10.46.56.146 diallog 639fa1f0b2a7e59eOASG0UdA.. in main.log.20190930-123754
            {
                // Each doubled quote inside these verbatim pieces becomes a single quote, so the
                // concatenated pieces form one JSON object shaped like the single-line events
                // below. This first MonitorSet event names device 1400 in both CId and its only
                // DIds entry. Its T of 12:12:17.545 at -04:00 is 16:12:17.545 UTC, about a minute
                // before the first agent event at 16:13:20 UTC.
                InjectConversationEvent(
                    @"{"+
@"""IsNative"":true,"+
@"""T"":""2019-09-30T12:12:17.5449727-04:00"","+
@"""ET"":50,"+
@"""Cause"":138,"+
@"""CId"":{"+
@"""CId"":""""," +
@"""DId"":""1400"","+
@"""DPkey"":""0a7a522c-2980-4b0e-a703-3d8c6ada193e""},"+
@"""DIds"":[{"+
@"""DT"":15,"+
@"""Id"":""1400"","+
@"""CLID"":""""," +
@"""DeviceCallid"":""""," +
@"""DevicePkey"":""0a7a522c-2980-4b0e-a703-3d8c6ada193e""}]," +
@"""UD"":""MonitorSet"","+
@"""OIP"":""10.46.56.146"","+
@"""MT"":8,"+
@"""SS"":3}",
                      2);
                

                //Setup 
                InjectConversationEvent(
                    @"{" +
@"""IsNative"":true," +
@"""T"":""2019-09-30T12:12:17.9100059-04:00""," +
@"""ET"":50," +
@"""Cause"":138," +
@"""CId"":{" +
@"""CId"":""""," +
@"""DId"":""1406"","+
@"""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}," +
@"""DIds"":[{" +
@"""DT"":15," +
@"""Id"":""1406"","+
@"""CLID"":""""," +
@"""DeviceCallid"":""""," +
@"""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""" +
@"}]," +
@"""UD"":""MonitorSet"","+
@"""OIP"":""10.46.56.146"","+
@"""MT"":8,"+
@"""SS"":3}",
                    2);
                // Has the same fields as the two multi-line events above, written on one line.
                // From here on, each MonitorSet event differs only in T, the device id repeated in
                // CId.DId and DIds[0].Id, and the DPkey repeated as DevicePkey.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9110039-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1475"",""DPkey"":""604edbf2-ab41-48ba-b767-672c1a555231""},""DIds"":[{""DT"":15,""Id"":""1475"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""604edbf2-ab41-48ba-b767-672c1a555231""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1460, about one millisecond after the previous event (.9110039 to
                // .9120209 seconds).
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9120209-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1460"",""DPkey"":""f7e34f61-72f5-42fd-97a2-2bdf979e31e3""},""DIds"":[{""DT"":15,""Id"":""1460"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f7e34f61-72f5-42fd-97a2-2bdf979e31e3""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Opens a run of five events with the identical T value .9630157, ending at device
                // 1403. Within the run, only the order of these calls separates the events.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9630157-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1411"",""DPkey"":""7cc39c0d-f8d6-43a8-bf21-bf7c790bc196""},""DIds"":[{""DT"":15,""Id"":""1411"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7cc39c0d-f8d6-43a8-bf21-bf7c790bc196""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1451, second in the run that shares one T.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9630157-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1451"",""DPkey"":""e706cbd1-3690-46bd-9c6f-9472e3c92ae7""},""DIds"":[{""DT"":15,""Id"":""1451"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e706cbd1-3690-46bd-9c6f-9472e3c92ae7""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1402. The ET 22 and ET 28 events for 1402 further down reuse the
                // DPkey given here.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9630157-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1402"",""DPkey"":""05322d75-6688-40dc-a6ec-92985915419b""},""DIds"":[{""DT"":15,""Id"":""1402"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""05322d75-6688-40dc-a6ec-92985915419b""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1452 in the same shared-T run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9630157-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1452"",""DPkey"":""680337e5-016e-486f-8c85-a12ea10c71bd""},""DIds"":[{""DT"":15,""Id"":""1452"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""680337e5-016e-486f-8c85-a12ea10c71bd""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1403, the last of the five events stamped .9630157.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9630157-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1403"",""DPkey"":""8df5b57d-d59a-484b-92e0-53eccaeca127""},""DIds"":[{""DT"":15,""Id"":""1403"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8df5b57d-d59a-484b-92e0-53eccaeca127""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1405 and opens a run of six events stamped .9640097. This DPkey is
                // the one fsAgent2's events and both call legs later attach to 1405.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9640097-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":15,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1407 in the .9640097 run. No later event in this replay names it.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9640097-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1407"",""DPkey"":""f0a51d7b-fc6a-4101-877d-ccb6b1861bfd""},""DIds"":[{""DT"":15,""Id"":""1407"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f0a51d7b-fc6a-4101-877d-ccb6b1861bfd""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1409 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9640097-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1409"",""DPkey"":""a513b2e8-6ae1-4d11-b67e-4ca0d1a589b1""},""DIds"":[{""DT"":15,""Id"":""1409"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""a513b2e8-6ae1-4d11-b67e-4ca0d1a589b1""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1413 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9640097-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1413"",""DPkey"":""8cdfc1bc-f033-42e1-b760-f64209d76271""},""DIds"":[{""DT"":15,""Id"":""1413"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""8cdfc1bc-f033-42e1-b760-f64209d76271""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1414 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9640097-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1414"",""DPkey"":""86efee14-bde9-4de3-a45f-a536c90f1ba7""},""DIds"":[{""DT"":15,""Id"":""1414"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""86efee14-bde9-4de3-a45f-a536c90f1ba7""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1308, the only id in this batch outside the 14xx numbers, and closes
                // the .9640097 run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9640097-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1308"",""DPkey"":""44a31f7d-9e94-40f3-a165-4b5f3ae19596""},""DIds"":[{""DT"":15,""Id"":""1308"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""44a31f7d-9e94-40f3-a165-4b5f3ae19596""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1415 and opens the next run of six events stamped .9650093.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9650093-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1415"",""DPkey"":""dcbf039c-cab8-4530-9223-40e241b12fa1""},""DIds"":[{""DT"":15,""Id"":""1415"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""dcbf039c-cab8-4530-9223-40e241b12fa1""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1473 in the .9650093 run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9650093-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1473"",""DPkey"":""ed05c34c-6aac-4528-bbbd-71319309f86c""},""DIds"":[{""DT"":15,""Id"":""1473"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""ed05c34c-6aac-4528-bbbd-71319309f86c""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1461 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9650093-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1461"",""DPkey"":""cf1b21e0-948e-492c-b3b5-6e018f6d05ec""},""DIds"":[{""DT"":15,""Id"":""1461"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""cf1b21e0-948e-492c-b3b5-6e018f6d05ec""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1423 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9650093-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1423"",""DPkey"":""c50a6a4c-4c0c-42f5-8f80-96e279dadbca""},""DIds"":[{""DT"":15,""Id"":""1423"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c50a6a4c-4c0c-42f5-8f80-96e279dadbca""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1456 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9650093-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1456"",""DPkey"":""fbac5142-fefa-49bf-ba7e-7640c39a396b""},""DIds"":[{""DT"":15,""Id"":""1456"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""fbac5142-fefa-49bf-ba7e-7640c39a396b""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1417, the last event stamped .9650093.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9650093-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1417"",""DPkey"":""3cae0099-b8be-4a13-8086-9f5a01b7b889""},""DIds"":[{""DT"":15,""Id"":""1417"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3cae0099-b8be-4a13-8086-9f5a01b7b889""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1418 and opens six events stamped .9660093.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9660093-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1418"",""DPkey"":""18338adf-e6b3-4e10-9bed-e7f69771a335""},""DIds"":[{""DT"":15,""Id"":""1418"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""18338adf-e6b3-4e10-9bed-e7f69771a335""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1420 in the .9660093 run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9660093-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1420"",""DPkey"":""02864377-ec23-49de-b30d-13f14d46c5c4""},""DIds"":[{""DT"":15,""Id"":""1420"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""02864377-ec23-49de-b30d-13f14d46c5c4""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1422 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9660093-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1422"",""DPkey"":""f79a9059-841f-4199-bd6f-0a0c57e81682""},""DIds"":[{""DT"":15,""Id"":""1422"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f79a9059-841f-4199-bd6f-0a0c57e81682""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1424 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9660093-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1424"",""DPkey"":""10a7328c-0b5c-498a-ac60-9b8bb20aebe5""},""DIds"":[{""DT"":15,""Id"":""1424"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""10a7328c-0b5c-498a-ac60-9b8bb20aebe5""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1453 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9660093-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1453"",""DPkey"":""77fa7849-3489-4b18-9939-ba1d08e5e9a8""},""DIds"":[{""DT"":15,""Id"":""1453"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""77fa7849-3489-4b18-9939-ba1d08e5e9a8""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1454, the last event stamped .9660093.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9660093-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1454"",""DPkey"":""eec9475f-89e0-4b75-9b9a-4f8ac29673ca""},""DIds"":[{""DT"":15,""Id"":""1454"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""eec9475f-89e0-4b75-9b9a-4f8ac29673ca""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1458 and opens six events stamped .9670085.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9670085-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1458"",""DPkey"":""c97c8ae8-3306-4548-98f1-81b0f59b07e3""},""DIds"":[{""DT"":15,""Id"":""1458"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c97c8ae8-3306-4548-98f1-81b0f59b07e3""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1462 in the .9670085 run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9670085-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1462"",""DPkey"":""904f6b4a-e11c-449e-ace3-2fe238741bef""},""DIds"":[{""DT"":15,""Id"":""1462"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""904f6b4a-e11c-449e-ace3-2fe238741bef""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1463 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9670085-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1463"",""DPkey"":""962c2336-59da-488a-b400-3d794803f847""},""DIds"":[{""DT"":15,""Id"":""1463"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""962c2336-59da-488a-b400-3d794803f847""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1466 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9670085-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1466"",""DPkey"":""7b2a56f9-8c5c-440f-af4d-b3432c704337""},""DIds"":[{""DT"":15,""Id"":""1466"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7b2a56f9-8c5c-440f-af4d-b3432c704337""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1467 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9670085-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1467"",""DPkey"":""c828f53c-bc09-4a2c-b6b5-3719e4308449""},""DIds"":[{""DT"":15,""Id"":""1467"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c828f53c-bc09-4a2c-b6b5-3719e4308449""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1470, the last event stamped .9670085.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9670085-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1470"",""DPkey"":""9b3446d8-5e29-4ed8-8b2d-4052f3a79f33""},""DIds"":[{""DT"":15,""Id"":""1470"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""9b3446d8-5e29-4ed8-8b2d-4052f3a79f33""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1471 and opens five events stamped .9680104.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9680104-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1471"",""DPkey"":""7c96badf-32e7-4e9f-aafc-b34eb2d684e8""},""DIds"":[{""DT"":15,""Id"":""1471"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""7c96badf-32e7-4e9f-aafc-b34eb2d684e8""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1401 in the .9680104 run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9680104-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1401"",""DPkey"":""bb002d1b-e247-49a3-b3d3-73bb6a90425e""},""DIds"":[{""DT"":15,""Id"":""1401"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""bb002d1b-e247-49a3-b3d3-73bb6a90425e""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1459 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9680104-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1459"",""DPkey"":""c07a8d00-6596-4bab-a498-2ead8b72f681""},""DIds"":[{""DT"":15,""Id"":""1459"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c07a8d00-6596-4bab-a498-2ead8b72f681""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1474 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9680104-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1474"",""DPkey"":""460e566a-43dc-4ecd-a1a4-f493806cf324""},""DIds"":[{""DT"":15,""Id"":""1474"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""460e566a-43dc-4ecd-a1a4-f493806cf324""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1408, the last event stamped .9680104.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9680104-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1408"",""DPkey"":""458a870a-cfeb-41b7-97ae-d837c0a6fe86""},""DIds"":[{""DT"":15,""Id"":""1408"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""458a870a-cfeb-41b7-97ae-d837c0a6fe86""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1404 and opens four events stamped .9690179.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9690179-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1404"",""DPkey"":""58c8a6ad-a87e-4712-8102-86d42a61327c""},""DIds"":[{""DT"":15,""Id"":""1404"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""58c8a6ad-a87e-4712-8102-86d42a61327c""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1412 in the .9690179 run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9690179-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1412"",""DPkey"":""a03cc79d-c331-4fbd-aee2-f00f0fd3d68c""},""DIds"":[{""DT"":15,""Id"":""1412"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""a03cc79d-c331-4fbd-aee2-f00f0fd3d68c""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1416 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9690179-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1416"",""DPkey"":""3d56d2e0-d7d3-4d69-ab12-441021ceda13""},""DIds"":[{""DT"":15,""Id"":""1416"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""3d56d2e0-d7d3-4d69-ab12-441021ceda13""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1419, the last event stamped .9690179.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9690179-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1419"",""DPkey"":""c62b279a-7a2b-49f5-81fa-f060ed04624e""},""DIds"":[{""DT"":15,""Id"":""1419"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""c62b279a-7a2b-49f5-81fa-f060ed04624e""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1457 and opens six events whose fraction .970012 has six digits
                // instead of seven. Both forms are valid ISO 8601 fractional seconds.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.970012-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1457"",""DPkey"":""e453ef90-8849-47e0-a70f-02a96aa471f0""},""DIds"":[{""DT"":15,""Id"":""1457"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e453ef90-8849-47e0-a70f-02a96aa471f0""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1421 in the .970012 run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.970012-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1421"",""DPkey"":""52208a04-e231-479c-8576-619121a299ae""},""DIds"":[{""DT"":15,""Id"":""1421"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""52208a04-e231-479c-8576-619121a299ae""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1464 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.970012-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1464"",""DPkey"":""71df21db-5787-4dde-8417-975eb7eeda6d""},""DIds"":[{""DT"":15,""Id"":""1464"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""71df21db-5787-4dde-8417-975eb7eeda6d""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1455 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.970012-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1455"",""DPkey"":""b88e872b-73c4-4a5a-8837-3a2db422f8bc""},""DIds"":[{""DT"":15,""Id"":""1455"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""b88e872b-73c4-4a5a-8837-3a2db422f8bc""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1465 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.970012-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1465"",""DPkey"":""fc651f88-b70f-4355-9eea-810f0a1b89a5""},""DIds"":[{""DT"":15,""Id"":""1465"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""fc651f88-b70f-4355-9eea-810f0a1b89a5""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1468, the last event stamped .970012.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.970012-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1468"",""DPkey"":""43b7d9f4-2559-4009-bf37-255a7c537910""},""DIds"":[{""DT"":15,""Id"":""1468"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""43b7d9f4-2559-4009-bf37-255a7c537910""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1469 and opens the final run of five events stamped .9710088.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9710088-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1469"",""DPkey"":""cfa5b136-46cb-4885-8568-30f9160be9d2""},""DIds"":[{""DT"":15,""Id"":""1469"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""cfa5b136-46cb-4885-8568-30f9160be9d2""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1425 in the .9710088 run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9710088-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1425"",""DPkey"":""473f98e8-a8c1-4ed6-b05b-8cd8d93275d7""},""DIds"":[{""DT"":15,""Id"":""1425"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""473f98e8-a8c1-4ed6-b05b-8cd8d93275d7""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1472 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9710088-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1472"",""DPkey"":""f92c538c-c0cc-4a95-ae11-b2a432f5f9ec""},""DIds"":[{""DT"":15,""Id"":""1472"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f92c538c-c0cc-4a95-ae11-b2a432f5f9ec""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1410 in the same run.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9710088-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1410"",""DPkey"":""f66f4a05-4002-4dbb-bd68-65a417ca8dbe""},""DIds"":[{""DT"":15,""Id"":""1410"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""f66f4a05-4002-4dbb-bd68-65a417ca8dbe""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Adds device 1490, the last MonitorSet event. After it, T values switch to UTC
                // with a Z suffix and move about a minute later.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:12:17.9710088-04:00"",""ET"":50,""Cause"":138,""CId"":{""CId"":"""",""DId"":""1490"",""DPkey"":""6feac921-7b95-49a0-b992-98de5e3add50""},""DIds"":[{""DT"":15,""Id"":""1490"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""6feac921-7b95-49a0-b992-98de5e3add50""}],""UD"":""MonitorSet"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);

                //agent 
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:13:20.6700088Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:1406@10.46.56.146"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""FSCId"":"""",""SS"":3}",
                    2);                

                // Shares its T with the ET 22 event just before it. It adds a DIds entry with DT 3
                // and a GRP array holding one GUID. DId uses the sip user-at-host form while
                // DIds[0].Id keeps the bare 1406, and the DPkey matches the MonitorSet event for
                // 1406.
                InjectConversationEvent(
                    @"{"+
@"""T"":""2019-09-30T16:13:20.6700088Z"","+ 
@"""ET"":28,"+ 
@"""Cause"":120,"+
@"""CLD"":{""GCId"":""""},"+
@"""CId"":{"+
@"""CId"":""""," +
@"""DId"":""sip:1406@10.46.56.146"","+
@"""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},"+
@"""DIds"":[{"+
@"""DT"":3,"+
@"""Id"":""1406"","+
@"""CLID"":""""," +
@"""DeviceCallid"":""""," +
@"""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],"+
@"""FSCId"":""""," +
@"""SS"":3,"+
@"""GRP"":[""a2d6c43a-8282-4f5c-9c00-6353ac093408""]}",
                    2);
                // Gives 1405 the same ET 22 event that 1406 received, about 7.56 seconds later
                // (16:13:20.670 to 16:13:28.228), again with a sip-form DId and no DIds.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:13:28.2280088Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:1405@10.46.56.146"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""FSCId"":"""",""SS"":3}",
                    2);
                // Is the ET 28 partner for 1405, with the same T as its ET 22 event. Its GRP holds
                // a different GUID from the one for 1406.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:13:28.2280088Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:1405@10.46.56.146"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":3,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":"""",""SS"":3,""GRP"":[""857a6539-355c-4f39-80bd-acb9d4bc3ba8""]}",
                    2);
                {
                    // These extra braces only open a nested block. Nothing is declared inside, so
                    // they change nothing at run time. This gives 1402 its ET 22 event about 8.03
                    // seconds after the 1405 pair.
                    InjectConversationEvent(
                        @"{""T"":""2019-09-30T16:13:36.2610088Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:1402@10.46.56.146"",""DPkey"":""05322d75-6688-40dc-a6ec-92985915419b""},""FSCId"":"""",""SS"":3}",
                        2);
                    // Is the ET 28 partner for 1402, with its own GRP GUID. The DPkey matches the
                    // MonitorSet event for 1402.
                    InjectConversationEvent(
                        @"{""T"":""2019-09-30T16:13:36.2610088Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:1402@10.46.56.146"",""DPkey"":""05322d75-6688-40dc-a6ec-92985915419b""},""DIds"":[{""DT"":3,""Id"":""1402"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""05322d75-6688-40dc-a6ec-92985915419b""}],""FSCId"":"""",""SS"":3,""GRP"":[""2b69c355-7245-4f1d-b608-4cc54d83f2ab""]}",
                        2);
                }

                // ET 37 events carry only the host address as DId, with no DPkey and no DIds. This
                // one lands exactly five minutes after the 1402 pair, at 16:18:36.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:18:36.3071475Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.46.56.146""},""SS"":3}",
                    2);
                // Comes five minutes after the previous ET 37 event (16:18:36.307 to
                // 16:23:36.311).
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:23:36.3112347Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.46.56.146""},""SS"":3}",
                    2);
                // Comes five minutes after the previous ET 37 event again, at 16:28:36.313.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:28:36.3132542Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.46.56.146""},""SS"":3}",
                    2);
                // Comes five minutes and about 0.25 seconds after the previous one (16:28:36.313
                // to 16:33:36.563), the last ET 37 event before the call.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:33:36.5632696Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.46.56.146""},""SS"":3}",
                    2);

                // ET 9 opens the call. CId, GCId and the DeviceCallid of the 1405 entry all hold
                // the same GUID, and every later non-native event except the ET 37 event repeats
                // it as GCId. The 1406 entry has no DeviceCallid key at all, unlike the empty
                // value used elsewhere.
                InjectConversationEvent(
@"{""T"":""2019-09-30T16:37:09.2522696Z"",""ET"":9,""Cause"":64,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""sip:1406@10.46.56.146"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":8,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":3,""Id"":""1406"",""CLID"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""FSCId"":"""",""SS"":3}",
                    2);
                // ET 21 with DS 1 on the first leg. Its T has no zone suffix at all, unlike the Z
                // and -04:00 forms around it. DIds list 1406 four times with DT 4, 5, 15 and 9,
                // and only the DT 5 entry carries the call GUID as DeviceCallid.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:09.378"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":4,""Id"":""1406"",""CLID"":""Alex05 Morgan"",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":5,""Id"":""1406"",""CLID"":""Outbound Call"",""DeviceCallid"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":15,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":9,""Id"":""1406"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.146"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.148""}",
                    2);
                // Repeats the DIds, CD, OIP, MT and HostIP of the ET 21 event unchanged. Only T,
                // ET and DS (1 to 3) differ, 180 ms later.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:09.558"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":4,""Id"":""1406"",""CLID"":""Alex05 Morgan"",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":5,""Id"":""1406"",""CLID"":""Outbound Call"",""DeviceCallid"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":15,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":9,""Id"":""1406"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.146"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.148""}",
                    2);
                // Native ET 4 at 12:37:09.648 -04:00, which is 16:37:09.648 UTC. That places it
                // between the ET 10 event at 16:37:09.558 and the next event at 16:37:12.138. It
                // uses the numeric CId 66120 as both GCId and FSCId, and its last DIds entry has
                // DT 6 with an empty Id and no DevicePkey.
                InjectConversationEvent(
@"{""IsNative"":true,""T"":""2019-09-30T12:37:09.6481046-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""66120""},""CId"":{""CId"":""66120"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":5,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":3,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":4,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""66120"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Is the only event in this test with IgnoreEvent set to true. Otherwise it has
                // the same DIds as the ET 21 and ET 10 events of this leg, now with DS 16.
                InjectConversationEvent(
@"{""IgnoreEvent"":true,""T"":""2019-09-30T16:37:12.138"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":4,""Id"":""1406"",""CLID"":""Alex05 Morgan"",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":5,""Id"":""1406"",""CLID"":""Outbound Call"",""DeviceCallid"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":15,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":9,""Id"":""1406"",""CLID"":""Outbound Call"",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.146"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.148""}",
                    2);
                // Native ET 6 for CId 66120 at 16:37:12.271 UTC. Its DIds run DT 9, 5 and 4 and
                // name 1405 only in the DT 4 entry.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:37:12.2706581-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""66120""},""CId"":{""CId"":""66120"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":9,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":5,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":4,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""66120"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Starts 26 CallDetail events. Each is ET 36, with CId.DId and the only DIds Id
                // both set to the call GUID, and carries one MI item whose CT is an XML fragment.
                // Inside the verbatim literal, a backslash followed by a doubled quote yields
                // backslash-quote, which JSON then reads as a plain quote, so CT holds an XML
                // declaration followed by one element, empty in this case.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6336807Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TargetUriEmbedded />""}],""SS"":3}",
                    2);
                // Carries an empty HistoryUrl element, about 42 ms after the first CallDetail
                // event.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6756881Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><HistoryUrl />""}],""SS"":3}",
                    2);
                // Carries PhoneNumber 1406, the device registered for fsAgent1.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6766826Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PhoneNumber>1406</PhoneNumber>""}],""SS"":3}",
                    2);
                // Carries TicketId, whose value is the same GUID as this event's GCId and CId.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6776916Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TicketId>9dccba29-b8a5-41b2-8997-5fa7d42307ba</TicketId>""}],""SS"":3}",
                    2);
                // Carries an empty PortDN element, with the same T as the next event.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6786872Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PortDN />""}],""SS"":3}",
                    2);
                // Carries an empty CollectedDigits element, with the same T as the PortDN event.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6786872Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CollectedDigits />""}],""SS"":3}",
                    2);
                // Carries an empty OutboundCallType element, with the same T as the GlobalCallId
                // event after it.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6796884Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><OutboundCallType />""}],""SS"":3}",
                    2);
                // Carries GlobalCallId, which equals GCId, so the call GUID appears in this leg's
                // details twice, here and in TicketId.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6796884Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><GlobalCallId>9dccba29-b8a5-41b2-8997-5fa7d42307ba</GlobalCallId>""}],""SS"":3}",
                    2);
                // Carries an empty Redirect element.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6806828Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><Redirect />""}],""SS"":3}",
                    2);
                // Carries an empty MobilePhoneNumber element, with the same T as the Email event.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6816899Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><MobilePhoneNumber />""}],""SS"":3}",
                    2);
                // Carries an empty Email element.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6816899Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><Email />""}],""SS"":3}",
                    2);
                // Carries PFANI 1406. The ANI event after it carries the same value.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6826871Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFANI>1406</PFANI>""}],""SS"":3}",
                    2);
                // Carries ANI 1406, matching PFANI and PhoneNumber above.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6836796Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ANI>1406</ANI>""}],""SS"":3}",
                    2);
                // Carries an empty TargetUri element. XML element names are case-sensitive and
                // whole, so this is distinct from the TargetUriEmbedded element in the first
                // CallDetail event.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.684689Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><TargetUri />""}],""SS"":3}",
                    2);
                // Carries an empty PreviewUrl element, with the same T as TargetUri.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.684689Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PreviewUrl />""}],""SS"":3}",
                    2);
                // Carries PFDNIS 1405, the device registered for fsAgent2.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.685689Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFDNIS>1405</PFDNIS>""}],""SS"":3}",
                    2);
                // Carries DNIS 1405, matching PFDNIS, about 4 ms later.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6896897Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><DNIS>1405</DNIS>""}],""SS"":3}",
                    2);
                // Carries an empty membership element. Its lowercase name differs from every other
                // element here, and XML matching is case-sensitive.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6906845Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><membership />""}],""SS"":3}",
                    2);
                // Carries an empty ScreenPopOnRinging element, with the same T as the events on
                // either side.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6906845Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><ScreenPopOnRinging />""}],""SS"":3}",
                    2);
                // Carries PFCALLERNAME with a caller name. The same name appears next in
                // CallerName and later as the CLID of the 1406 DT 4 entry on the second leg.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6906845Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PFCALLERNAME>Jamie06 Carter</PFCALLERNAME>""}],""SS"":3}",
                    2);
                // Carries CallerName with the same value as PFCALLERNAME.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6916951Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallerName>Jamie06 Carter</CallerName>""}],""SS"":3}",
                    2);
                // Carries an empty CallbackTimeReceived element.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6916951Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallbackTimeReceived />""}],""SS"":3}",
                    2);
                // Carries an empty HuntGroup element, first of three events stamped .6926876.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6926876Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><HuntGroup />""}],""SS"":3}",
                    2);
                // Carries an empty CallbackPreferredDateTime element.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6926876Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><CallbackPreferredDateTime />""}],""SS"":3}",
                    2);
                // Carries an empty SecondaryGlobalCallId element, while GlobalCallId above has a
                // value.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6926876Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><SecondaryGlobalCallId />""}],""SS"":3}",
                    2);
                // Carries an empty PrimaryGlobalCallId element, the last of the 26 CallDetail
                // events.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:12.6936888Z"",""ET"":36,""Cause"":80,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""DIds"":[{""DT"":3,""Id"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""CLID"":"""",""DeviceCallid"":""""}],""MI"":[{""CTSt"":""CallDetail"",""CT"":""<?xml version=\""1.0\"" encoding=\""utf-16\""?><PrimaryGlobalCallId />""}],""SS"":3}",
                    2);
                // ET 21 on the second leg. CId switches to a new GUID while GCId keeps the first
                // one, and DId stays 1406 even though the DT 5, 15 and 9 entries now name 1405.
                // The 1406 DT 4 entry holds the first GUID as DeviceCallid and the caller name
                // from PFCALLERNAME as CLID.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:14.118"",""ET"":21,""Cause"":120,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""29e9f542-c54c-4460-b72a-030dda3fbdf0"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":4,""Id"":""1406"",""CLID"":""Jamie06 Carter"",""DeviceCallid"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":5,""Id"":""1405"",""CLID"":""Outbound Call"",""DeviceCallid"":""29e9f542-c54c-4460-b72a-030dda3fbdf0"",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":15,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":9,""Id"":""1405"",""CLID"":""Outbound Call"",""DeviceCallid"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""DS"":1,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.146"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.148""}",
                    2);
                // Mirrors the previous event with DS 3, 280 ms later. This repeats on the second
                // leg the DS 1 then 3 step the first leg took.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:14.398"",""ET"":10,""Cause"":120,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""29e9f542-c54c-4460-b72a-030dda3fbdf0"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":4,""Id"":""1406"",""CLID"":""Jamie06 Carter"",""DeviceCallid"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":5,""Id"":""1405"",""CLID"":""Outbound Call"",""DeviceCallid"":""29e9f542-c54c-4460-b72a-030dda3fbdf0"",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":15,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":9,""Id"":""1405"",""CLID"":""Outbound Call"",""DeviceCallid"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""DS"":3,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.146"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.148""}",
                    2);
                // Native ET 4 with numeric CId 68532, which the remaining native events up to the
                // ET 37 at 16:42 also use. Its DIds have the same shape as the first leg's native
                // ET 4, with 1405 and 1406 swapped.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:37:14.4899512-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""68532""},""CId"":{""CId"":""68532"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":3,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":4,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""68532"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                    
                // DS 16 on the second leg, but unlike the first leg's DS 16 event it has no
                // IgnoreEvent flag. Its DT 15 entry names 1406, while the preceding second-leg
                // events named 1405 there.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:18.538"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""29e9f542-c54c-4460-b72a-030dda3fbdf0"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":4,""Id"":""1406"",""CLID"":""Jamie06 Carter"",""DeviceCallid"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":5,""Id"":""1405"",""CLID"":""Outbound Call"",""DeviceCallid"":""29e9f542-c54c-4460-b72a-030dda3fbdf0"",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":15,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":9,""Id"":""1405"",""CLID"":""Outbound Call"",""DeviceCallid"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""DS"":16,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.146"",""MT"":2,""SS"":3,""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.148""}",
                    2);
                // ET 46 links both legs. BridgeAId is the first GUID and BridgeBId the second, DS
                // is 15, and DId becomes 1405. The DT 9 entry now carries the second GUID instead
                // of the first, and the DT 4 CLID changes to Outbound Call.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:37:18.558"",""ET"":46,""Cause"":120,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""29e9f542-c54c-4460-b72a-030dda3fbdf0"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":4,""Id"":""1406"",""CLID"":""Outbound Call"",""DeviceCallid"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":5,""Id"":""1405"",""CLID"":""Outbound Call"",""DeviceCallid"":""29e9f542-c54c-4460-b72a-030dda3fbdf0"",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":15,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":9,""Id"":""1405"",""CLID"":""Outbound Call"",""DeviceCallid"":""29e9f542-c54c-4460-b72a-030dda3fbdf0"",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""DS"":15,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.146"",""MT"":2,""SS"":3,""BridgeAId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""BridgeBId"":""29e9f542-c54c-4460-b72a-030dda3fbdf0"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.148""}",
                    2);
                // Native ET 6 for 68532 at 16:37:18.728 UTC, 0.17 seconds after the bridge event.
                // Its DIds order DT 9, 5 and 4 matches the first leg's native ET 6, with 1405 and
                // 1406 swapped.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:37:18.7281345-04:00"",""ET"":6,""Cause"":77,""CLD"":{""GCId"":""68532""},""CId"":{""CId"":""68532"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":9,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":4,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""FSCId"":""68532"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Native ET 8 with Cause 131 for CId 68532, with the same T as the next event. The
                // pair differ only in CId.DId and DPkey (1405 here, 1406 next), and both list 1405
                // with DT 10 as their only DIds entry.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:37:37.591818-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""68532""},""CId"":{""CId"":""68532"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":10,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""68532"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Is the twin of the previous event, for 1406, at the same instant and with the
                // same DIds.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:37:37.591818-04:00"",""ET"":8,""Cause"":131,""CLD"":{""GCId"":""68532""},""CId"":{""CId"":""68532"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":10,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""68532"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Native ET 1 on 68532 for 1405 at 16:37:40.318 UTC, about 2.73 seconds after the
                // ET 8 pair (37.592 to 40.318). Its DIds pair DT 5 and DT 2 for the same device.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:37:40.317702-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""68532""},""CId"":{""CId"":""68532"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":5,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":2,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""FSCId"":""68532"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // ET 37 resumes at 16:42:40.564, about 9 minutes 4 seconds after the last one at
                // 16:33:36.563, which breaks the earlier five-minute spacing.
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:42:40.5641201Z"",""ET"":37,""Cause"":80,""CId"":{""CId"":"""",""DId"":""10.46.56.146""},""SS"":3}",
                    2);
                // ET 47 with Cause 81 and DS 5 carries the same BridgeAId, BridgeBId and DIds as
                // the ET 46 event, 9 minutes 18.04 seconds later (16:37:18.558 to 16:46:36.598).
                InjectConversationEvent(
                    @"{""T"":""2019-09-30T16:46:36.598"",""ET"":47,""Cause"":81,""CLD"":{""GCId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba""},""CId"":{""CId"":""29e9f542-c54c-4460-b72a-030dda3fbdf0"",""DId"":""1405"",""DPkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},""DIds"":[{""DT"":4,""Id"":""1406"",""CLID"":""Outbound Call"",""DeviceCallid"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":5,""Id"":""1405"",""CLID"":""Outbound Call"",""DeviceCallid"":""29e9f542-c54c-4460-b72a-030dda3fbdf0"",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":15,""Id"":""1405"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""},{""DT"":9,""Id"":""1405"",""CLID"":""Outbound Call"",""DeviceCallid"":""29e9f542-c54c-4460-b72a-030dda3fbdf0"",""DevicePkey"":""e24cfaa3-95c3-47d4-9eaf-cfb193fe69de""}],""DS"":5,""CD"":2,""FSCId"":"""",""OLLU"":"""",""OIP"":""10.46.56.146"",""MT"":2,""SS"":3,""BridgeAId"":""9dccba29-b8a5-41b2-8997-5fa7d42307ba"",""BridgeBId"":""29e9f542-c54c-4460-b72a-030dda3fbdf0"",""ConferenceID"":"""",""SMACId"":"""",""HostIP"":""10.46.56.148""}",
                    2);

                // Native ET 1 for the first leg's CId 66120 at 16:46:36.748 UTC, about 0.15
                // seconds after the ET 47 event. Its DT 2 entry has an empty Id and no DevicePkey.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:46:36.7476954-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""66120""},""CId"":{""CId"":""66120"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":5,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""66120"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
                // Has the same T, ET, CId and DT 5 entry as the previous event, but its DT 2 entry
                // names 1406 with its DPkey. The replay therefore ends with two ET 1 events for
                // 66120 that differ only in that entry.
                InjectConversationEvent(
                    @"{""IsNative"":true,""T"":""2019-09-30T12:46:36.7476954-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""66120""},""CId"":{""CId"":""66120"",""DId"":""1406"",""DPkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},""DIds"":[{""DT"":5,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""},{""DT"":2,""Id"":""1406"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""0a601e05-4e17-4486-a33b-ab35190d9cfd""}],""FSCId"":""66120"",""OIP"":""10.46.56.146"",""MT"":8,""SS"":3}",
                    2);
            }
            #endregion Raw Logs
        }
        #endregion Test Cases
    }
}

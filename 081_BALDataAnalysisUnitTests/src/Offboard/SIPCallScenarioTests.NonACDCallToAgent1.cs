/*
 * Drives one non-ACD call to the agent held in fsAgent1 through the offboard event handling and
 * checks that agent's inbox, state and interval statistics at two points. SetupInhouseConfig
 * prepares the shared configuration. Serialized JSON conversation events are then fed one at a
 * time through InjectConversationEvent: first a long run of repeating five-minute events, then a
 * burst tied to one global call id, then native events keyed by a short numeric call id for device
 * 3025. Assertions run after the call is established and again after it is cleared, so the order
 * of injections and checks is part of what is tested.
 */
using System;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Interfaces;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;
using AgentInterval = jaltaRen.BAL.DataAnalysis.Statistics.AgentInterval;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// The test is one linear script with no loops or helpers of its own: setup, the pre-call
        /// events, the call events, a first block of assertions, two more injections, and a final
        /// block of assertions. The inbox and agent state are read from fsAgent1 between
        /// injections, so moving an assertion block above or below an injection changes what it
        /// observes.
        /// </summary>
        [Test]
        public void NonACDCallToAgent1()
        {
            // Must run before any injection. The events below refer to devices 3025 and 4006 by id
            // and DevicePkey. The To-side display name asserted later appears in none of the
            // injected events, so it can only come from what this setup provides.
            SetupInhouseConfig();

            // Both opening events share ET 22 and Cause 120, and each names a single device with
            // DT 3. This one names device 3025, whose DevicePkey reappears in every native event
            // for the call. Its DId carries a sip: prefix, which the later ToAddress assertion
            // leaves out.
            InjectConversationEvent("{\"T\":\"2018-02-06T05:00:00.1570666Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            // Same shape for device 4006. Nothing later in the test refers to this device, so it
            // only adds a second device alongside the one under test.
            InjectConversationEvent("{\"T\":\"2018-02-06T05:00:00.2591364Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"},\"DIds\":[{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"aac7f9f0-717d-47ed-942e-d5616cd43e8a\"}],\"FSCId\":\"\",\"SS\":3}", 2);
            // From here the same event repeats with only T changing, about five minutes apart and
            // drifting forward by a fraction of a second each time. It names only the host in DId
            // and carries no call id, DIds list or DevicePkey.
            InjectConversationEvent("{\"T\":\"2018-02-06T05:05:00.4722618Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T05:10:00.6222781Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T05:15:00.7231994Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T05:20:00.7792009Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T05:25:00.9071503Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T05:30:01.0359525Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T05:35:01.1465419Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T05:40:01.240317Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T05:45:01.3037254Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T05:50:01.3880667Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T05:55:01.5025896Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            // These repeating events carry Z-suffixed UTC timestamps and span several hours before
            // the call. None of them names a call or a device. Removing some would change only the
            // range of timestamps injected before the call arrives, not which devices the later
            // events refer to.
            InjectConversationEvent("{\"T\":\"2018-02-06T06:00:01.5637046Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T06:05:01.6740994Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T06:10:01.7721006Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T06:15:01.8566926Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T06:20:01.9595179Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T06:25:02.0432669Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T06:30:02.1453583Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T06:35:02.2732785Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T06:40:02.3307424Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T06:45:02.3833188Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T06:50:02.449963Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T06:55:02.4686855Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T07:00:02.5133974Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T07:05:02.6121456Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T07:10:02.6798351Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T07:15:02.7616695Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T07:20:02.9016499Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T07:25:03.0906236Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T07:30:03.2084679Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T07:35:03.3618174Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T07:40:03.4910199Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T07:45:03.5890788Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T07:50:03.6820725Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T07:55:03.7439046Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            // Each repeating event is passed with the same second argument, 2, as every other
            // injection in this test. A changed value here would have to be changed consistently
            // across the whole script.
            InjectConversationEvent("{\"T\":\"2018-02-06T08:00:03.8575882Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T08:05:04.0313493Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T08:10:04.2578439Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T08:15:04.2774684Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T08:20:04.4136133Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T08:25:04.5621758Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T08:30:04.667071Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T08:35:04.7493607Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T08:40:04.8313478Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T08:45:04.9040581Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T08:50:05.0156887Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T08:55:05.0884559Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T09:00:05.1439605Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T09:05:05.173201Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T09:10:05.2511328Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T09:15:05.3445069Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T09:20:05.417055Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T09:25:05.5111992Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T09:30:05.5732528Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T09:35:05.6686276Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T09:40:05.755259Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T09:45:05.7989352Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T09:50:05.8966961Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T09:55:05.961392Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T10:00:06.0500192Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T10:05:06.1147744Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T10:10:06.1897357Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T10:15:06.2667053Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T10:20:06.3487738Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T10:25:06.4311793Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T10:30:06.5172578Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T10:35:06.6081227Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T10:40:06.6943565Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T10:45:06.7543104Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T10:50:06.8449531Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T10:55:06.9404623Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            // The fractional seconds keep growing slowly, from about 0.47 s past the minute at the
            // first repeating event to about 6.98 s here. Consecutive timestamps are therefore
            // never exactly five minutes apart.
            InjectConversationEvent("{\"T\":\"2018-02-06T11:00:06.9770029Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T11:05:07.0306789Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T11:10:07.0973246Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T11:15:07.1732102Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T11:20:07.2827024Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T11:25:07.3697578Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T11:30:07.4501886Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T11:35:07.5393958Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T11:40:07.6218636Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T11:45:07.6906069Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T11:50:07.7689399Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T11:55:07.8461664Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T12:00:07.9248401Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T12:05:08.001525Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T12:10:08.0704769Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T12:15:08.1599847Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T12:20:08.2308595Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T12:25:08.2932776Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T12:30:08.3392015Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T12:35:08.3833224Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T12:40:08.4434058Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T12:45:08.4885381Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T12:50:08.5356728Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T12:55:08.6135992Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T13:00:08.7095716Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T13:05:08.8048666Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T13:10:08.863867Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T13:15:08.9153109Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T13:20:08.997449Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T13:25:09.0693336Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T13:30:09.1140851Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T13:35:09.1815186Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T13:40:09.2329778Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T13:45:09.3037405Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T13:50:09.3612791Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T13:55:09.4817508Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T14:00:09.5839895Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T14:05:09.6504388Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T14:10:09.7402678Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T14:15:09.8161945Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T14:20:09.8917199Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T14:25:09.9925929Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T14:30:10.042211Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T14:35:10.1168435Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T14:40:10.2006485Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T14:45:10.2619088Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T14:50:10.37063Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T14:55:10.4541162Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T15:00:10.5481607Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T15:05:10.6311403Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T15:10:10.7582845Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T15:15:10.7948456Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T15:20:10.8559447Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T15:25:10.9571425Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T15:30:11.0327686Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T15:35:11.1229726Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T15:40:11.2082099Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T15:45:11.2890848Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T15:50:11.3659504Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            // Last repeating event before the call. The call's first event follows about two
            // minutes later rather than five.
            InjectConversationEvent("{\"T\":\"2018-02-06T15:55:11.4092902Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);
            // Start of the call burst. Its T has no zone suffix, unlike the Z-suffixed events
            // around it. It puts the global call id in both CLD.GCId and CId.CId and names DId
            // 9912000 with its own DevicePkey. Its four DIds entries have DT values 4, 5, 15 and
            // 9. The DT 4 entry carries Id 2998, the number the FromAddress assertion later
            // expects.
            InjectConversationEvent("{\"T\":\"2018-02-06T15:57:20.277\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\"},\"CId\":{\"CId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            // Same timestamp, call id and devices as the previous event, but with ET 10 and DS 3
            // instead of DS 1. The DT 15 entry now carries the global call id in DeviceCallid,
            // where the previous event left it empty.
            InjectConversationEvent("{\"T\":\"2018-02-06T15:57:20.277\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\"},\"CId\":{\"CId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            // This event has no ET field at all and uses Cause 77. Apart from that and an added
            // empty ConferenceID, its body repeats the previous event.
            InjectConversationEvent("{\"T\":\"2018-02-06T15:57:20.277\",\"Cause\":77,\"CLD\":{\"GCId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\"},\"CId\":{\"CId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"K.MiVCR\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},{\"DT\":15,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            // The next nine events share ET 36, Cause 80 and the global call id. Each names only
            // device 9912000 with DT 3 and carries one MI entry with CTSt CallDetail, whose CT is
            // an XML fragment holding a single element. This one holds GlobalCallId, equal to
            // CLD.GCId. The XML sits as a string inside the JSON, so its inner quotes are escaped
            // once for JSON and again for the C# literal.
            InjectConversationEvent("{\"T\":\"2018-02-06T15:57:20.4975207Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\"},\"CId\":{\"CId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964</GlobalCallId>\"}],\"SS\":3}", 2);
            // PFANI here, ANI and PhoneNumber in the next two events all hold 2998. That matches
            // the DT 4 device of the earlier call events.
            InjectConversationEvent("{\"T\":\"2018-02-06T15:57:20.4975207Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\"},\"CId\":{\"CId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>2998</PFANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T15:57:20.4975207Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\"},\"CId\":{\"CId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>2998</ANI>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T15:57:20.4975207Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\"},\"CId\":{\"CId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>2998</PhoneNumber>\"}],\"SS\":3}", 2);
            // PFDNIS here and DNIS in the next event hold 9912000, the DId of the call. The
            // timestamp moves forward by about one millisecond from the previous group.
            InjectConversationEvent("{\"T\":\"2018-02-06T15:57:20.4985192Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\"},\"CId\":{\"CId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>9912000</PFDNIS>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T15:57:20.4985192Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\"},\"CId\":{\"CId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>9912000</DNIS>\"}],\"SS\":3}", 2);
            // TicketId repeats the global call id.
            InjectConversationEvent("{\"T\":\"2018-02-06T15:57:20.4985192Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\"},\"CId\":{\"CId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964</TicketId>\"}],\"SS\":3}", 2);
            // PFCALLERNAME here and CallerName in the next event hold the same text as the CLID of
            // the DT 4 device. The FromName assertion below expects 2998 instead, so the test pins
            // that this text does not become the inbox item's FromName.
            InjectConversationEvent("{\"T\":\"2018-02-06T15:57:20.4985192Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\"},\"CId\":{\"CId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>K.MiVCR</PFCALLERNAME>\"}],\"SS\":3}", 2);
            InjectConversationEvent("{\"T\":\"2018-02-06T15:57:20.4985192Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\"},\"CId\":{\"CId\":\"2a9fb3db-5fd8-4c51-9cfc-d1b9ab9c1964\",\"DId\":\"9912000\",\"DPkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"},\"DIds\":[{\"DT\":3,\"Id\":\"9912000\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"3f0441b3-92a7-401b-ad9f-dbfafbbfb68d\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>K.MiVCR</CallerName>\"}],\"SS\":3}", 2);
            // First native event (IsNative true). Its T carries a -05:00 offset, which places it
            // about 31 seconds after the burst above: 15:57:20 UTC equals 10:57:20 at that offset.
            // It uses the short call id 14376 in GCId, CId and FSCId rather than the global call
            // id. It lists device 3025 twice, with DT 5 and DT 3, alongside 2998 with DT 4.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-06T10:57:51.595342-05:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"14376\"},\"CId\":{\"CId\":\"14376\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"14376\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // Second native event, about 4.7 seconds after the first (51.595 to 56.319 seconds
            // past the minute), with ET 6. Device 3025 now appears with DT 9 and DT 5. The
            // assertions below run after this event, so they describe the agent while the call is
            // up.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-06T10:57:56.3187216-05:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"14376\"},\"CId\":{\"CId\":\"14376\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"2998\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"14376\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);


            // Items[0] presumes the inbox already holds an item at this point. FromAddress is
            // expected to be 2998, the Id of the DT 4 entries in both the global-id events and the
            // native events.
            Assert.IsTrue(fsAgent1.Inbox.Items[0].FromAddress == "2998", String.Format("Expected fsAgent1.Inbox.Items[0].FromAddress == 2998 was [{0}]", fsAgent1.Inbox.Items[0].FromAddress));
            // FromName is expected to equal the number as well, not the caller-name text carried
            // in the CallDetail events and the CLID.
            Assert.IsTrue(fsAgent1.Inbox.Items[0].FromName == "2998", String.Format("Expected fsAgent1.Inbox.Items[0].FromName == 2998 was [{0}]", fsAgent1.Inbox.Items[0].FromName));
            // After the second native event, the item's state must be HandlingNonACD.
            Assert.IsTrue(fsAgent1.Inbox.Items[0].State == InboxItemState.HandlingNonACD, String.Format("Expected fsAgent1.Inbox.Items[0].State == InboxItemState.HandlingNonACD was [{0}]", fsAgent1.Inbox.Items[0].State));
            // ToAddress is expected to be the agent device's address from the first 3025 event,
            // with its sip: scheme removed.
            Assert.IsTrue(fsAgent1.Inbox.Items[0].ToAddress == "3025@10.47.32.159", String.Format("Expected fsAgent1.Inbox.Items[0].ToAddress == 3025@10.47.32.159 was [{0}]", fsAgent1.Inbox.Items[0].ToAddress));
            // If the configuration set up at the start changes this display name, this expected
            // string must change with it.
            Assert.IsTrue(fsAgent1.Inbox.Items[0].ToName == "Carter, Alex", String.Format("Expected fsAgent1.Inbox.Items[0].ToName == Carter, Alex was [{0}]", fsAgent1.Inbox.Items[0].ToName));
            // The agent-level overriding state, not just the inbox item, must report NonACD while
            // the call is held.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.NonACD, String.Format("Expected fsAgent1.Inbox.Items[0].GetOverridingState() == AgentStates.NonACD was [{0}]", fsAgent1.GetOverridingState()));

            // Third native event, ET 1 with Cause 105, for the same call id 14376, where device
            // 3025 appears with DT 5 and DT 2. It comes about 36.8 seconds after the second native
            // event: from 56.319 seconds past one minute to 33.129 seconds past the next. The
            // duration assertion at the end agrees with that span.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-02-06T10:58:33.1285754-05:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"14376\"},\"CId\":{\"CId\":\"14376\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"14376\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);
            // One more repeating event after the clearing event. At 16:00:15 UTC it lies later
            // than every native event once their -05:00 offset is applied; the clearing event is
            // 15:58:33 in UTC. The final assertions run only after this event has been injected.
            InjectConversationEvent("{\"T\":\"2018-02-06T16:00:15.376427Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.47.32.159\"},\"SS\":3}", 2);

            // After the clearing event the inbox must be empty. Only Count is checked here, since
            // indexing Items[0] on an empty inbox would fail before any message could be shown.
            Assert.IsTrue(fsAgent1.Inbox.Items.Count == 0, String.Format("Expected fsAgent1.Inbox.Items.Count == 0 was [{0}]", fsAgent1.Inbox.Items.Count));
            // Once the only item is gone, the overriding state must fall back to Idle.
            Assert.IsTrue(fsAgent1.GetOverridingState() == AgentStates.Idle, String.Format("Expected fsAgent1.Inbox.Items[0].GetOverridingState() == AgentStates.Idle was [{0}]", fsAgent1.GetOverridingState()));

            // Fetches the agent's interval record for a start of 10:45 with no offset. That key
            // lies about 13 minutes before the native events' local times of day (10:57 to 10:58
            // at -05:00) and about five hours before their UTC equivalents. The expected values
            // below therefore tie the call to the interval named by the local time.
            var agentPerf = fsAgent1.AgentByPeriod.GetCreateAgentInterval(new DateTime(2018, 2, 6, 10, 45, 0));
            // Exactly one non-ACD call must be counted in that interval, even though the call
            // produced many events under two different call ids.
            Assert.IsTrue(agentPerf.NonACDCount == 1, String.Format("Expected agentPerf.NonACDCount == 1 was [{0}]", agentPerf.NonACDCount));
            // The expected 36 equals, in whole seconds, the roughly 36.8 seconds from the second
            // native event to the clearing event. Measuring from the first native event would give
            // about 41.5, and from the global-id burst about 73.
            Assert.IsTrue(agentPerf.NonACDDuration == 36, String.Format("Expected agentPerf.NonACDDuration == 36 was [{0}]", agentPerf.NonACDDuration));
        }
    }
}

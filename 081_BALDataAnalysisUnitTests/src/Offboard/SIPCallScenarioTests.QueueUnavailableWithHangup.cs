/*
 * Replays a fixed sequence of recorded JSON conversation events into the analysis pipeline
 * inherited from OffboardTesterBase, then checks the statistics kept for one queue. The events
 * come from two SIP extensions and a queue device. The test runs in three stages inside one
 * method: configuration setup, forty-four InjectConversationEvent calls in the order the events
 * must be processed, and a block of assertions. The assertions read fsQueue2, a member reached
 * through the base class, both as running totals and as a per-interval record, so they are only
 * meaningful once every event has been injected. The expected outcome is exactly one unavailable
 * call, with zero abandons and zero interflows in both views.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.ContactCenterManagement;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    #region Overview
    // Device        Type      Description
    // 3025          Extn      Soft phone
    // 3032          Extn      GXP-2170
    // 4006          Extn      Application GXP-2170
    // 8022          HGrp      Family queue
    // 8022          Queue
    // 8024          Queue
    // _admin        Agent     Supervisor HGrp ( Queue dig_5 )

    //Device      Outcome     Event                             Comment
    //--------------------------------------------------------------------
    //3025      OurIssue:                                       There are 2, 1 is tagged as Inbound, the other is tagged as Outbound
    //A         SuccessOB   22 AbandonedCallDeviceEvent         ChangedToOutbound
    //B         SuccessOB   28 FacilityCallDeviceEvent          ProposedCallInfo - InitiatorDevice: Y TargetDevice: Y
    //C         SuccessOB   21 OutgoingCallDetectedDeviceEvent  SuccessOutONIB

    //4006    Other:                                            SIP - not moving on from this point
    //A         SuccessOB   22 AbandonedCallDeviceEvent
    //B         SuccessOB   28 FacilityCallDeviceEvent            This part OK, asked to call 8022
    //C                       31 FacilityRejectedCallDeviceEvent  "CallDoesNotExist"	0x29	Cd=0x2 mean the call is not valid but the CLD info in the packet in the wire doesn’t prove it(if the LF DIds info is useful on this situation).

    [TestFixture]
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        /// <summary>
        /// The scenario is one unbroken event stream. A call from extension 3025 toward queue
        /// device 8022 is tracked under a GUID call id and, in the IsNative events, under a numeric
        /// id. A second GUID leg on 8022 gets its own events. Both ids then see hang-up events. All
        /// forty-four injections pass the same second argument, 2, to InjectConversationEvent.
        /// </summary>
        [Test]
        public void QueueUnavailableWithHangup()
        {
            // Runs before the first injection, so whatever configuration it prepares is already in
            // place when the pipeline handles the first event. Every later step assumes that
            // order.
            SetupConfigAnsBy2No4012();

            // Opening pair for extension 3025. An event of type 22 has no DIds list and empty call
            // ids. A type 28 event follows at the identical timestamp. The only identifier the two
            // share is the DPkey of 3025, since both GCId and CId are empty strings.
            InjectConversationEvent("{\"T\":\"2018-07-25T14:59:47.4787099Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // The single DIds entry repeats Id 3025 with the same DevicePkey as the CId block. GRP
            // holds one group key, which differs from the group key carried by the matching 4006
            // event below.
            InjectConversationEvent("{\"T\":\"2018-07-25T14:59:47.4787099Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e1008140-2e7d-43cf-bb16-add9f58b207c\"]}", 2);

            // Same two-event opening for extension 4006, with its own DPkey. It arrives about
            // 25.09 seconds after the 3025 pair: 47.4787 s past one minute to 12.5687 s past the
            // next.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:12.5687099Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // Mirrors the 3025 type 28 event in shape: one DIds entry with DT 3, the device's own
            // Id and DevicePkey, and a one-element GRP list. The DPkey and group key differ from
            // those in the 3025 event.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:12.5687099Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"DIds\":[{\"DT\":3,\"Id\":\"4006\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"e60aae46-ee8d-44f2-a39b-2314d9855862\"]}", 2);
            // Details of this event are wrong - there is no LF destination!
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:12.6\",\"ET\":31,\"Cause\":41,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":13,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},{\"DT\":15,\"Id\":\"_admin\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}", 2);

            // LF abandaned after 10 seconds
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:22.8517099Z\",\"ET\":9,\"Cause\":64,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":8,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"\",\"SS\":3}", 2);

            // A and B choose Dial ...
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:22.687\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Family Queue\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);
            // Follows the type 21 event for the same GUID call id 141 ms later (22.687 to 22.828
            // s). The DIds list keeps the same four DT roles in the same order. DS changes from 1
            // to 3. The CLID on the DT 5 and DT 9 entries changes from a generic outbound label to
            // the caller's display name.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:22.828\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Family Queue\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Alex Morgan 3025\",\"DeviceCallid\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Alex Morgan 3025\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);

            // A and B get informed of remote (LF) getting ALERTING. - A is Inb and B fails to find it
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-07-25T11:00:22.873537-04:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"31307\"},\"CId\":{\"CId\":\"31307\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":3,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"FSCId\":\"31307\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // Only A acts
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.347\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Family Queue\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"Alex Morgan 3025\",\"DeviceCallid\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":15,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"Alex Morgan 3025\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":1,\"NewId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"}],\"DS\":16,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\"}", 2);

            // Only A acts
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.427\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":4,\"Id\":\"3025\",\"CLID\":\"Alex Morgan 3025\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"8022\",\"CLID\":\"Family Queue\",\"DeviceCallid\":\"4313984c-b812-408c-bf37-3921cc2adc88\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},{\"DT\":15,\"Id\":\"sofia/internal/8022@10.33.28.91\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"8022\",\"CLID\":\"Family Queue\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"DS\":5,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.33.28.91\",\"SiteId\":\"ff19740a-faca-4672-ad2f-a0e2c29aa381\"}", 2);

            //Detail notifications are for 2x B and 2x A
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4332757Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUriEmbedded />\"}],\"SS\":3}", 2);
            // Each type 36 event in this run carries exactly one MI entry, whose CTSt is
            // CallDetail and whose CT is a one-element XML document. This one, like most of the
            // run, holds an empty element. Named-but-empty detail records are therefore a normal
            // part of the input the pipeline is fed. Every detail event addresses device 8022
            // through CId.DId, while its GCId is the caller's GUID call.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4332757Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HistoryUrl />\"}],\"SS\":3}", 2);
            // PhoneNumber carries 3025, the same value as the Id of the originating extension in
            // the earlier DIds entries. The caller's number therefore arrives both in the device
            // list and again as a call detail.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4332757Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>3025</PhoneNumber>\"}],\"SS\":3}", 2);
            // TicketId carries the same GUID as the event's own CLD.GCId and CId.CId, so one value
            // appears in three places in a single event.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4332757Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>b9ccf5d9-4f35-40ca-bcf5-214643bfe11a</TicketId>\"}],\"SS\":3}", 2);
            // The timestamp advances by about one millisecond here, from 25.4332757 to 25.4342755.
            // The detail events are not all stamped at one instant, and any processing keyed on
            // exact timestamps sees several distinct values within the run.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4342755Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PortDN />\"}],\"SS\":3}", 2);
            // OutboundCallType is empty, although the DT 5 and DT 9 entries of the earlier type 21
            // event carried an outbound label in CLID. The two sources of call direction do not
            // agree in the input.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4342755Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><OutboundCallType />\"}],\"SS\":3}", 2);
            // GlobalCallId repeats the GUID already in CLD.GCId and CId.CId. Unlike
            // PrimaryGlobalCallId and SecondaryGlobalCallId later on, it carries a value.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4342755Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>b9ccf5d9-4f35-40ca-bcf5-214643bfe11a</GlobalCallId>\"}],\"SS\":3}", 2);
            // Redirect is empty. There is no redirect information for this call anywhere in the
            // detail run.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4342755Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Redirect />\"}],\"SS\":3}", 2);
            // MobilePhoneNumber is empty, while PhoneNumber earlier in the run carried the
            // extension number.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4342755Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><MobilePhoneNumber />\"}],\"SS\":3}", 2);
            // The timestamp steps again, to 25.4352764, about one millisecond after the previous
            // group.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4352764Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Email />\"}],\"SS\":3}", 2);
            // PFANI carries 3025, the same value as ANI in the next event.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4352764Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>3025</PFANI>\"}],\"SS\":3}", 2);
            // ANI 3025 matches PFANI just above and PhoneNumber earlier in the run. All three
            // detail fields agree with the originating extension's Id.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4352764Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>3025</ANI>\"}],\"SS\":3}", 2);
            // TargetUri is empty, as was TargetUriEmbedded at the start of this run.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4352764Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TargetUri />\"}],\"SS\":3}", 2);
            // PreviewUrl is empty. Like the other URL-style details in this run, it carries no
            // value.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4352764Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PreviewUrl />\"}],\"SS\":3}", 2);
            // PFDNIS carries 8022, the same value as the queue device Id in CId.DId of every
            // detail event. The dialled number and the device the detail is addressed to are the
            // same.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4362772Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>8022</PFDNIS>\"}],\"SS\":3}", 2);
            // DNIS 8022 agrees with PFDNIS just above, mirroring how ANI and PFANI agree on 3025.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4362772Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>8022</DNIS>\"}],\"SS\":3}", 2);
            // ScreenPopOnRinging is empty. No value accompanies the element name.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4362772Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ScreenPopOnRinging />\"}],\"SS\":3}", 2);
            // Digits is empty. The call carries no collected digits in its detail records.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4362772Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><Digits />\"}],\"SS\":3}", 2);
            // PFCALLERNAME carries the same display name that appeared earlier as CLID on the
            // extension's DT 5 and DT 9 entries.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4372777Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>Alex Morgan</PFCALLERNAME>\"}],\"SS\":3}", 2);
            // CallerName repeats the PFCALLERNAME value. The caller's name reaches the pipeline in
            // two detail fields as well as in the CLID of device entries.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4382789Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>Alex Morgan</CallerName>\"}],\"SS\":3}", 2);
            // CallbackTimeReceived is empty and closes the first detail run. That run is
            // twenty-one type 36 events for the same GUID, all within about 5.0 ms (25.4332757 to
            // 25.4382789 s).
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.4382789Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackTimeReceived />\"}],\"SS\":3}", 2);

            // HGroup change event
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.6882789Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"4313984c-b812-408c-bf37-3921cc2adc88\"},\"CId\":{\"CId\":\"4313984c-b812-408c-bf37-3921cc2adc88\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":13,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},{\"DT\":13,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"FSCId\":\"4313984c-b812-408c-bf37-3921cc2adc88\",\"SS\":3}", 2);
            // The IsNative events use a local clock with a -04:00 offset. Here 11:00:25.499 local
            // is 15:00:25.499 UTC, which is earlier than the 15:00:25.688 UTC event injected just
            // before it. Injection order here differs from timestamp order, and the pipeline
            // receives them in the order written. The call is keyed by the numeric id 31307 in
            // CLD, CId and FSCId, the same id as the earlier native event, not by the GUID used
            // elsewhere.
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-07-25T11:00:25.4993199-04:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"31307\"},\"CId\":{\"CId\":\"31307\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":9,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":4,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"FSCId\":\"31307\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // More detailes of the call on QUEUE device 8022
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.6834449Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><HuntGroup />\"}],\"SS\":3}", 2);
            // Detail events for the caller's GUID call resume after the type 12 event on the other
            // GUID, 4313984c. Details for one call id can arrive interleaved with events for
            // another call id on the same device. CallbackPreferredDateTime is empty.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.6844458Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallbackPreferredDateTime />\"}],\"SS\":3}", 2);
            // SecondaryGlobalCallId is empty. Unlike GlobalCallId in the earlier run, it carries
            // no GUID.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.6844458Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><SecondaryGlobalCallId />\"}],\"SS\":3}", 2);
            // PrimaryGlobalCallId is also empty and is the last CallDetail record injected. Only
            // GlobalCallId and TicketId carried the call GUID as detail values.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:25.6844458Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":3,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PrimaryGlobalCallId />\"}],\"SS\":3}", 2);

            // Second "Family queue" gets TimedOut
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:29.1934458Z\",\"ET\":3,\"Cause\":18,\"CLD\":{\"GCId\":\"4313984c-b812-408c-bf37-3921cc2adc88\"},\"CId\":{\"CId\":\"4313984c-b812-408c-bf37-3921cc2adc88\",\"DId\":\"8022\",\"DPkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"},\"DIds\":[{\"DT\":13,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"FSCId\":\"4313984c-b812-408c-bf37-3921cc2adc88\",\"SS\":3}", 2);

            // A and B abandon
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:29.1934458Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\"},\"CId\":{\"CId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":5,\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"b9ccf5d9-4f35-40ca-bcf5-214643bfe11a\",\"SS\":3}", 2);

            // B hangs up?
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-07-25T11:00:29.1287866-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"31307\"},\"CId\":{\"CId\":\"31307\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"8022\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"33eb031b-9cc2-4275-8751-67d54a0dee78\"}],\"FSCId\":\"31307\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            // A hangs up
            InjectConversationEvent("{\"IsNative\":true,\"T\":\"2018-07-25T11:00:29.1287866-04:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"31307\"},\"CId\":{\"CId\":\"31307\",\"DId\":\"3025\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"DIds\":[{\"DT\":5,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},{\"DT\":2,\"Id\":\"3025\",\"CLID\":\"\",\"DeviceCallid\":\"\",\"DevicePkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"}],\"FSCId\":\"31307\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}", 2);

            //SIP extensions have gone unavailable and idle now anticipate some tidy up events maybe...

            //Cycle 3
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:37.3967866Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:3025@10.47.32.159\",\"DPkey\":\"ab86c58e-31c9-463c-8916-799a82684eac\"},\"FSCId\":\"\",\"SS\":3}", 2);
            // Final injection, a type 23 event for 4006, 5.015 s after the matching event for 3025
            // (37.3967866 to 42.4117866 s). Like the opening type 22 events, it has no DIds and
            // empty call ids, only the device's DId and DPkey. Every assertion below reads state
            // that includes both of these events.
            InjectConversationEvent("{\"T\":\"2018-07-25T15:00:42.4117866Z\",\"ET\":23,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:4006@10.47.32.159\",\"DPkey\":\"475cda1d-17de-436d-bb05-44e368a2a25a\"},\"FSCId\":\"\",\"SS\":3}", 2);


            // Assert.IsTrue is given a message built with string.Format, so a failure reports the
            // actual value. That value is read a second time for the message. CurrentUnavailable
            // is expected to be exactly 1 after the last injected event.
            Assert.IsTrue(fsQueue2.QueueTotals.CurrentUnavailable == 1, string.Format("Expected fsQueue2.QueueTotals.CurrentUnavailable == 1 was [{0}]", fsQueue2.QueueTotals.CurrentUnavailable));
            // TotalUnavailable is also expected to be exactly 1. The cumulative count and the
            // current count agree on a single unavailable call for this queue.
            Assert.IsTrue(fsQueue2.QueueTotals.TotalUnavailable == 1, string.Format("Expected fsQueue2.QueueTotals.TotalUnavailable == 1 was [{0}]", fsQueue2.QueueTotals.TotalUnavailable));
            // An unavailable call must not also be counted as abandoned, even though the comments
            // above the injections call the final hang-dalsalor "abandon".
            Assert.IsTrue(fsQueue2.QueueTotals.AbandonedCount == 0, string.Format("Expected fsQueue2.QueueTotals.AbandonedCount == 0 was [{0}]", fsQueue2.QueueTotals.AbandonedCount));
            // Abandoned_15Min is checked alongside AbandonedCount, so an abandon recorded only in
            // the windowed counter is also caught.
            Assert.IsTrue(fsQueue2.QueueTotals.Abandoned_15Min == 0, string.Format("Expected fsQueue2.QueueTotals.Abandoned_15Min == 0 was [{0}]", fsQueue2.QueueTotals.Abandoned_15Min));
            // Abandoned_60Min is held at zero as well. All three abandon figures on QueueTotals
            // must stay at zero for the pass.
            Assert.IsTrue(fsQueue2.QueueTotals.Abandoned_60Min == 0, string.Format("Expected fsQueue2.QueueTotals.Abandoned_60Min == 0 was [{0}]", fsQueue2.QueueTotals.Abandoned_60Min));
            // Interflow totals are checked at zero in the same three forms as the abandon totals:
            // cumulative, 15-minute and 60-minute. The second GUID leg on device 8022 must not
            // register as an interflow.
            Assert.IsTrue(fsQueue2.QueueTotals.InterflowCount == 0, string.Format("Expected fsQueue2.QueueTotals.InterflowCount == 0 was [{0}]", fsQueue2.QueueTotals.InterflowCount));
            // Windowed interflow count for the 15-minute form, expected at zero like the
            // cumulative figure above.
            Assert.IsTrue(fsQueue2.QueueTotals.Interflowed_15Min == 0, string.Format("Expected fsQueue2.QueueTotals.Interflowed_15Min == 0 was [{0}]", fsQueue2.QueueTotals.Interflowed_15Min));
            // Windowed interflow count for the 60-minute form, completing the three interflow
            // checks on QueueTotals.
            Assert.IsTrue(fsQueue2.QueueTotals.Interflowed_60Min == 0, string.Format("Expected fsQueue2.QueueTotals.Interflowed_60Min == 0 was [{0}]", fsQueue2.QueueTotals.Interflowed_60Min));

            // The interval key is 11:00 with an unspecified DateTimeKind. That hour matches the
            // local clock of the IsNative events (11:00 at -04:00, which is 15:00 UTC), not the
            // 15:00 UTC stamped on the other events. For example, the opening 3025 pair at
            // 14:59:47 UTC is 10:59:47 local and falls before this interval, while every later
            // event falls inside it. The per-interval assertions therefore hold only if the
            // pipeline files the call under that local hour.
            var intervalStartTime = new DateTime(2018, 7, 25, 11, 0, 0);
            // Uses the as operator, so if the interval returned is not a QueueByPeriodData, qPerf
            // is null. The next line then throws a NullReferenceException instead of reporting a
            // count. The second argument is passed as false here.
            var qPerf = fsQueue2.IntervalData.GetCreateInterval(intervalStartTime, false) as QueueByPeriodData;
            // The per-interval record must match the totals above: zero interflows in this hour.
            Assert.IsTrue(qPerf.InterflowCount == 0, string.Format("Expected qPerf.InterflowCount == 0 was [{0}]", qPerf.InterflowCount));
            // Zero abandons in the interval, consistent with AbandonedCount and both abandon
            // windows on QueueTotals.
            Assert.IsTrue(qPerf.AbandonCount == 0, string.Format("Expected qPerf.AbandonCount == 0 was [{0}]", qPerf.AbandonCount));
            // Exactly one unavailable call in the 11:00 interval, agreeing with CurrentUnavailable
            // and TotalUnavailable. The single unavailable outcome is recorded once in the totals
            // and once in this hourly record.
            Assert.IsTrue(qPerf.UnavailableCount == 1, string.Format("Expected qPerf.UnavailableCount == 1 was [{0}]", qPerf.UnavailableCount));
        }
    }

    #endregion
}

/*
 * Drives the offboard call-record pipeline end to end with one captured outbound native call on
 * extension 315, whose events also reference extension 144, which has its own call id 72462. Each
 * test registers node 2 and its agents, injects ten JSON conversation events into node 2 in
 * arrival order, flushes call tracking and reads call 76712 back. The test then expects three
 * segments. Both tests feed identical events. They differ in whether 144 is bound to an agent,
 * which decides whether the destination resolves to an employee or stays a bare number, and in an
 * extra Pulse before the flush.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.UnitTests.Common;
using System;
using System.Linq;
using static jaltaRen.BAL.DataAnalysis.CallRecordLinking.CallType;
using static jaltaRen.BAL.DataAnalysis.CallRecordLinking.Disposition;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    /// <summary>
    /// End to End functional tests for Offboard CDR records.
    /// </summary>
    public partial class OffboardCDRTests : OffboardTesterBase
    {
        /// <summary>
        /// Covers the case where both extensions belong to known agents. Because fsAgent2 is bound
        /// to 144, the second and third segments expect agent 2's LineUri and PKey as the
        /// destination rather than the raw digits.
        /// </summary>
        [Test]
        public void OutboundNativeCallNoAnswerWithDevice()
        {
            // **Arrange**
            UseNodeAs(2, "10.46.56.38", "");
            // Binds fsAgent1 to 315, the DId carried by the native events for call 76712. The
            // assertions expect agent 1 as the originator of every segment.
            UseAgentAs(fsAgent1, "315", "315");
            // Binding fsAgent2 to 144 is what lets the later segments' destination resolve to an
            // employee. The customer test omits this binding and expects "144" with Guid.Empty
            // instead.
            UseAgentAs(fsAgent2, "144", "144");
            AddSIPEndpoint(2, "670", "Main");

            // Set before any event is injected, so the PBX type is already in effect while the
            // events are processed.
            fsMedia1.PBXType = PbxType.Asterisk;

            // **Act**
            InjectConversationEvent(@"{""T"":""2020-09-26T01:32:57.9873554Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:315@10.46.56.38"",""DPkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},""FSCId"":"""",""SS"":3}", 2);
            // Like the previous event, this one has a UTC timestamp and an empty call id, and it
            // addresses 315 by SIP URI rather than by the bare extension. Converted to the -04:00
            // offset used below, both fall about eight seconds before the first native event, so
            // injection order and timestamp order agree.
            InjectConversationEvent(@"{""T"":""2020-09-26T01:32:57.9873554Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:315@10.46.56.38"",""DPkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},""DIds"":[{""DT"":3,""Id"":""315"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""}],""FSCId"":"""",""SS"":3,""GRP"":[""6e496731-cd8c-4aab-9b12-a672b65cf20d""]}", 2);
            // From here on, events are native. Those with GCId 76712 belong to the call read back
            // in the assertions and name 315 as the bare DId.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2020-09-25T21:33:06.0766802-04:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""76712""},""CId"":{""CId"":""76712"",""DId"":""315"",""DPkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},""DIds"":[{""DT"":15,""Id"":""315"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""}],""FSCId"":""76712"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2020-09-25T21:33:06.0796805-04:00"",""ET"":11,""Cause"":131,""CLD"":{""GCId"":""76712""},""CId"":{""CId"":""76712"",""DId"":""315"",""DPkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},""DIds"":[{""DT"":4,""Id"":""315"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},{""DT"":5,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""76712"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2020-09-25T21:33:06.7842435-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""76712""},""CId"":{""CId"":""76712"",""DId"":""315"",""DPkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},""DIds"":[{""DT"":5,""Id"":""144"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},{""DT"":3,""Id"":""144"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},{""DT"":4,""Id"":""315"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""76712"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // First event for call id 72462, whose DId is 144. Its device list matches the
            // previous event's exactly, naming both 144 and 315.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2020-09-25T21:33:06.8822498-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""72462""},""CId"":{""CId"":""72462"",""DId"":""144"",""DPkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},""DIds"":[{""DT"":5,""Id"":""144"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},{""DT"":3,""Id"":""144"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},{""DT"":4,""Id"":""315"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""72462"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // Closing events start here: all four share the same ET value, and there are two per
            // call id. They are stamped roughly nine seconds after the events at 06 seconds past
            // the minute, which lines up with the middle segment's expected 9-second duration.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2020-09-25T21:33:15.2788133-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""76712""},""CId"":{""CId"":""76712"",""DId"":""315"",""DPkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},""DIds"":[{""DT"":5,""Id"":""315"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""76712"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2020-09-25T21:33:15.3772847-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""76712""},""CId"":{""CId"":""76712"",""DId"":""315"",""DPkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},""DIds"":[{""DT"":5,""Id"":""315"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},{""DT"":2,""Id"":""315"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""}],""FSCId"":""76712"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            // This event and the next close the 72462 leg, mirroring the pair just sent for 76712.
            // In each pair, the first event leaves the second device entry's Id blank and the
            // second fills it with the extension.
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2020-09-25T21:33:15.3772847-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""72462""},""CId"":{""CId"":""72462"",""DId"":""144"",""DPkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},""DIds"":[{""DT"":5,""Id"":""144"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""72462"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2020-09-25T21:33:15.4781243-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""72462""},""CId"":{""CId"":""72462"",""DId"":""144"",""DPkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},""DIds"":[{""DT"":5,""Id"":""144"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},{""DT"":2,""Id"":""144"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""}],""FSCId"":""72462"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);

            // **Assert**
            mStats.CallTracking.Pulse();
            // Pulse runs before the flush here. The customer test skips it and expects the same
            // segment count, dispositions and durations, so these assertions don't hinge on it.
            // The flush closes calls that are still open so their segments are final before being
            // read.
            mStats.CallTracking.FinishAndFlushAllCalls();
            // Looked up by 76712, the call id of the 315 leg, not by 72462.
            var call = mStats.CallTracking.GetCall("76712");
            // Post-incremented on each read, so the three reads take indexes 0, 1 and 2 in segment
            // order.
            var segmentNum = 0;

            // The count is checked first because ElementAtOrDefault returns a default entry
            // instead of throwing when the index is past the end. A short list would otherwise
            // fail later with a less direct message.
            Assert.AreEqual(3, call.Segments.Count);

            var cds = call.Segments.ElementAtOrDefault(segmentNum++).Value;

            Helper.AssertSegmentType(Outbound, ConsultTransferred, cds);
            // The answering party stays empty (Guid.Empty and null) in every segment, while agent
            // 1 is the originator throughout.
            Helper.AssertSegmentAnsweringOriginating(Guid.Empty, null, fsAgent1.Employee.PKey, fsAgent1.Employee.LineUri, cds);
            // The first segment has no destination yet. The expected from name is agent 1's name
            // with commas stripped, so "Last, First" becomes "Last First".
            Helper.AssertSegmentToFrom(null, Guid.Empty, fsAgent1.Name.Replace(",", ""), fsAgent1.Employee.LineUri, cds);
            // Zero seconds, because this segment ends before any talk time accrues.
            Helper.AssertSegmentDuration(TimeSpan.FromSeconds(0d), cds);

            cds = call.Segments.ElementAtOrDefault(segmentNum++).Value;

            // Second segment: the disposition moves from ConsultTransferred to TransferredToAgent.
            Helper.AssertSegmentType(Outbound, TransferredToAgent, cds);
            Helper.AssertSegmentAnsweringOriginating(Guid.Empty, null, fsAgent1.Employee.PKey, fsAgent1.Employee.LineUri, cds);
            // The destination is now agent 2's LineUri and PKey, resolved through the 144 binding
            // made in Arrange.
            Helper.AssertSegmentToFrom(fsAgent2.Employee.LineUri, fsAgent2.Employee.PKey, fsAgent1.Name.Replace(",", ""), fsAgent1.Employee.LineUri, cds);
            // The only non-zero duration among the three segments.
            Helper.AssertSegmentDuration(TimeSpan.FromSeconds(9d), cds);

            cds = call.Segments.ElementAtOrDefault(segmentNum++).Value;

            // The final segment keeps the same parties as the second; only the disposition
            // changes.
            Helper.AssertSegmentType(Outbound, EndedOutBound, cds);
            Helper.AssertSegmentAnsweringOriginating(Guid.Empty, null, fsAgent1.Employee.PKey, fsAgent1.Employee.LineUri, cds);
            Helper.AssertSegmentToFrom(fsAgent2.Employee.LineUri, fsAgent2.Employee.PKey, fsAgent1.Name.Replace(",", ""), fsAgent1.Employee.LineUri, cds);
            // The duration drops back to zero for the closing segment.
            Helper.AssertSegmentDuration(TimeSpan.FromSeconds(0d), cds);
        }

        /// <summary>
        /// Same event stream, but with 144 left unbound to any agent. The destination is expected
        /// as the raw string "144" with Guid.Empty as its key.
        /// </summary>
        [Test]
        public void OutboundNativeCallNoAnswerCustomer()
        {
            // **Arrange**
            UseNodeAs(2, "10.46.56.38", "");
            // Only agent 1 is bound, so nothing maps 144 to an employee.
            UseAgentAs(fsAgent1, "315", "315");
            AddSIPEndpoint(2, "670", "Main");

            fsMedia1.PBXType = PbxType.Asterisk;

            // **Act**
            InjectConversationEvent(@"{""T"":""2020-09-26T01:32:57.9873554Z"",""ET"":22,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:315@10.46.56.38"",""DPkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},""FSCId"":"""",""SS"":3}", 2);
            // This stream matches the device test event for event. Any difference in the expected
            // segments therefore comes from the setup and the skipped Pulse call.
            InjectConversationEvent(@"{""T"":""2020-09-26T01:32:57.9873554Z"",""ET"":28,""Cause"":120,""CLD"":{""GCId"":""""},""CId"":{""CId"":"""",""DId"":""sip:315@10.46.56.38"",""DPkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},""DIds"":[{""DT"":3,""Id"":""315"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""}],""FSCId"":"""",""SS"":3,""GRP"":[""6e496731-cd8c-4aab-9b12-a672b65cf20d""]}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2020-09-25T21:33:06.0766802-04:00"",""ET"":14,""Cause"":77,""CLD"":{""GCId"":""76712""},""CId"":{""CId"":""76712"",""DId"":""315"",""DPkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},""DIds"":[{""DT"":15,""Id"":""315"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""}],""FSCId"":""76712"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2020-09-25T21:33:06.0796805-04:00"",""ET"":11,""Cause"":131,""CLD"":{""GCId"":""76712""},""CId"":{""CId"":""76712"",""DId"":""315"",""DPkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},""DIds"":[{""DT"":4,""Id"":""315"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},{""DT"":5,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""76712"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2020-09-25T21:33:06.7842435-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""76712""},""CId"":{""CId"":""76712"",""DId"":""315"",""DPkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},""DIds"":[{""DT"":5,""Id"":""144"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},{""DT"":3,""Id"":""144"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},{""DT"":4,""Id"":""315"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""76712"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2020-09-25T21:33:06.8822498-04:00"",""ET"":4,""Cause"":77,""CLD"":{""GCId"":""72462""},""CId"":{""CId"":""72462"",""DId"":""144"",""DPkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},""DIds"":[{""DT"":5,""Id"":""144"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},{""DT"":3,""Id"":""144"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},{""DT"":4,""Id"":""315"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},{""DT"":6,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""72462"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2020-09-25T21:33:15.2788133-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""76712""},""CId"":{""CId"":""76712"",""DId"":""315"",""DPkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},""DIds"":[{""DT"":5,""Id"":""315"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""76712"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2020-09-25T21:33:15.3772847-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""76712""},""CId"":{""CId"":""76712"",""DId"":""315"",""DPkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},""DIds"":[{""DT"":5,""Id"":""315"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""},{""DT"":2,""Id"":""315"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""710ad541-daf5-4ba2-8563-1aad8214b8b5""}],""FSCId"":""76712"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2020-09-25T21:33:15.3772847-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""72462""},""CId"":{""CId"":""72462"",""DId"":""144"",""DPkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},""DIds"":[{""DT"":5,""Id"":""144"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},{""DT"":2,""Id"":"""",""CLID"":"""",""DeviceCallid"":""""}],""FSCId"":""72462"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);
            InjectConversationEvent(@"{""IsNative"":true,""T"":""2020-09-25T21:33:15.4781243-04:00"",""ET"":1,""Cause"":77,""CLD"":{""GCId"":""72462""},""CId"":{""CId"":""72462"",""DId"":""144"",""DPkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},""DIds"":[{""DT"":5,""Id"":""144"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""},{""DT"":2,""Id"":""144"",""CLID"":"""",""DeviceCallid"":"""",""DevicePkey"":""235c6a6e-0254-4a78-85f3-f50949fca271""}],""FSCId"":""72462"",""OIP"":""10.46.56.38"",""MT"":8,""SS"":3}", 2);

            // **Assert**
            mStats.CallTracking.FinishAndFlushAllCalls();
            // There is no Pulse before the flush here, yet the expected segment count,
            // dispositions and durations match the device test.
            var call = mStats.CallTracking.GetCall("76712");
            var segmentNum = 0;

            // Leaving 144 unbound does not change how many segments the call is split into.
            Assert.AreEqual(3, call.Segments.Count);

            var cds = call.Segments.ElementAtOrDefault(segmentNum++).Value;

            Helper.AssertSegmentType(Outbound, ConsultTransferred, cds);
            Helper.AssertSegmentAnsweringOriginating(Guid.Empty, null, fsAgent1.Employee.PKey, fsAgent1.Employee.LineUri, cds);
            // The first segment is unaffected by the missing binding, since it has no destination
            // in either test.
            Helper.AssertSegmentToFrom(null, Guid.Empty, fsAgent1.Name.Replace(",", ""), fsAgent1.Employee.LineUri, cds);
            Helper.AssertSegmentDuration(TimeSpan.FromSeconds(0d), cds);

            cds = call.Segments.ElementAtOrDefault(segmentNum++).Value;

            Helper.AssertSegmentType(Outbound, TransferredToAgent, cds);
            Helper.AssertSegmentAnsweringOriginating(Guid.Empty, null, fsAgent1.Employee.PKey, fsAgent1.Employee.LineUri, cds);
            // With no agent bound to 144, the destination keeps the dialed digits and an empty
            // key.
            Helper.AssertSegmentToFrom("144", Guid.Empty, fsAgent1.Name.Replace(",", ""), fsAgent1.Employee.LineUri, cds);
            // Same nine seconds as in the device test, because the timestamps are identical.
            Helper.AssertSegmentDuration(TimeSpan.FromSeconds(9d), cds);

            cds = call.Segments.ElementAtOrDefault(segmentNum++).Value;

            Helper.AssertSegmentType(Outbound, EndedOutBound, cds);
            Helper.AssertSegmentAnsweringOriginating(Guid.Empty, null, fsAgent1.Employee.PKey, fsAgent1.Employee.LineUri, cds);
            // The final segment carries the unresolved 144 destination forward unchanged.
            Helper.AssertSegmentToFrom("144", Guid.Empty, fsAgent1.Name.Replace(",", ""), fsAgent1.Employee.LineUri, cds);
            // Zero, matching the closing segment of the device test.
            Helper.AssertSegmentDuration(TimeSpan.FromSeconds(0d), cds);
        }
    }
}

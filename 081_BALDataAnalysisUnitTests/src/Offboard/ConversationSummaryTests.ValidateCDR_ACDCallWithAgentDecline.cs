/*
 * Checks the first eight segments of an ACD call in which an agent declines. For each segment it
 * builds an expected fact object and compares it with the segment's own dictionary of facts. The
 * segment's identity fields are copied straight into the expected object. The per-index switch
 * supplies the disposition, times, names and parties that the segment must match.
 */
#pragma warning disable

using System.Collections.Generic;
using System;
using System.Dynamic;
using System.Linq;

using NUnit.Framework;

using Rhino.Mocks;
using Rhino.Mocks.Constraints;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Common;


using jaltaRen.UnitTests.Common;


namespace BAL.DataAnalysis.UnitTests.Offboard {
    public partial class ConversationSummaryTests : GenericSipTestBase {
        /// <summary>
        /// Each expected value in the switch is fixed for its index, so segment order is part of
        /// the contract: segment 0 must be the Busy one and segment 7 the final InConsideration
        /// one.
        /// </summary>
        private void ValidateCDR_ACDCallWithAgentDecline(string methodName, List<ConversationDetailSegment> segments) {
            // The assertion label has the form "ConversationSummaryTests.<methodName> Segment
            // <index> ", so a failure message shows both the calling test and the segment that
            // failed.
            var methodAndReferenceName = String.Format("ConversationSummaryTests.{0}", methodName);
            dynamic fact1 = new ExpandoObject();

            // The loop always reads indexes 0 to 7. ElementAt throws if the list has fewer than
            // eight segments, and segments after index 7 are not examined.
            for (int index = 0; index < 8; ++index) {
                var segment = segments.ElementAt(index);

                // The segment's dictionary is taken first, so the comparison uses the segment's
                // actual facts rather than anything built from the expected object.
                var fSegmentFacts = segment.ToDictionary();
                // A new object is made for each segment so no expected property carries over. For
                // example, the AnsweringParty set for segment 0 must not appear in segment 1's
                // expectations, because case 1 never sets it.
                fact1 = new ExpandoObject();
                // These fields come from the segment itself, so their comparison can only match.
                // The real checks are the values assigned in the switch below.
                fact1.UniqueId = segment.UniqueId;
                fact1.AnsweringId = segment.AnsweringId;
                fact1.Media = segment.Media;
                fact1.ToId = segment.ToId;
                fact1.OriginatingId = segment.OriginatingId;
                fact1.AccountCodePkey = segment.AccountCodePkey;
                fact1.AnsweringId = segment.AnsweringId;
#pragma warning disable CS0618 // Type or member is obsolete
                // ConvId is marked obsolete, so its compiler warning is suppressed only around
                // this read.
                fact1.ConvId = segment.ConvId;
#pragma warning restore CS0618 // Type or member is obsolete
                fact1.ConvType = segment.ConvType;
                fact1.CurrentQueueKey = segment.CurrentQueueKey;
                // The segment times form an unbroken chain. Each segment starts where the previous
                // one ended, from the conversation start at 140714 to the conversation end at
                // 140809, which every case repeats.
                switch (index) {
                    case 0:
                        // The first segment is Busy on queue 3001 and lasts one second, from
                        // 140714 to 140715.
                        fact1.SegmentDisposition = Disposition.Busy;
                        fact1.ConvStartTime = "20180323 140714";
                        fact1.ConvEndTime = "20180323 140809";
                        fact1.SegmentStartTime = "20180323 140714";
                        fact1.SegmentEndTime = "20180323 140715";
                        fact1.Media = segment.Media;
                        fact1.FromName = "Max Power";
                        fact1.FromAddress = "8000";
                        fact1.ToName = "Q1";
                        fact1.OriginatingParty = "9913000";
                        fact1.AnsweringParty = "3001";
                        fact1.CurrentQueueReporting = "3001";
                        fact1.IsClassificationCode = "False";
                        break;
                    case 1:
                        // A ReserveTimeout toward 4010 lasts twelve seconds, from 140715 to
                        // 140727. It sets no AnsweringParty, so none is expected.
                        fact1.SegmentDisposition = Disposition.ReserveTimeout;
                        fact1.ConvStartTime = "20180323 140714";
                        fact1.ConvEndTime = "20180323 140809";
                        fact1.SegmentStartTime = "20180323 140715";
                        fact1.SegmentEndTime = "20180323 140727";
                        fact1.Media = segment.Media;
                        fact1.FromName = "Max Power";
                        fact1.FromAddress = "8000";
                        fact1.ToName = "4010";
                        fact1.OriginatingParty = "9913000";
                        fact1.CurrentQueueReporting = "3001";
                        fact1.IsClassificationCode = "False";
                        break;
                    case 2:
                        // This InConsideration segment has the same start and end time, giving a
                        // zero-length segment at 140727 with 4010 as the answering party.
                        fact1.SegmentDisposition = Disposition.InConsideration;
                        fact1.ConvStartTime = "20180323 140714";
                        fact1.ConvEndTime = "20180323 140809";
                        fact1.SegmentStartTime = "20180323 140727";
                        fact1.SegmentEndTime = "20180323 140727";
                        fact1.Media = segment.Media;
                        fact1.FromName = "Max Power";
                        fact1.FromAddress = "8000";
                        fact1.ToName = "4010";
                        fact1.OriginatingParty = "9913000";
                        fact1.AnsweringParty = "4010";
                        fact1.CurrentQueueReporting = "3001";
                        fact1.IsClassificationCode = "False";
                        break;
                    case 3:
                        fact1.SegmentDisposition = Disposition.Offered;
                        fact1.ConvStartTime = "20180323 140714";
                        fact1.ConvEndTime = "20180323 140809";
                        fact1.SegmentStartTime = "20180323 140727";
                        fact1.SegmentEndTime = "20180323 140728";
                        fact1.Media = segment.Media;
                        fact1.FromName = "Max Power";
                        fact1.FromAddress = "8000";
                        fact1.ToName = "4010";
                        fact1.OriginatingParty = "9913000";
                        fact1.AnsweringParty = "3001";
                        fact1.IsClassificationCode = "False";
                        fact1.CurrentQueueReporting = "3001";
                        break;
                    case 4:
                        // The agent-declined segment lasts one second, from 140728 to 140729, and
                        // still reports 3001 as the answering party.
                        fact1.SegmentDisposition = Disposition.AgentDeclined;
                        fact1.ConvStartTime = "20180323 140714";
                        fact1.ConvEndTime = "20180323 140809";
                        fact1.SegmentStartTime = "20180323 140728";
                        fact1.SegmentEndTime = "20180323 140729";
                        fact1.Media = segment.Media;
                        fact1.FromName = "Max Power";
                        fact1.FromAddress = "8000";
                        fact1.ToName = "4010";
                        fact1.OriginatingParty = "9913000";
                        fact1.AnsweringParty = "3001";
                        fact1.IsClassificationCode = "False";
                        fact1.CurrentQueueReporting = "3001";
                        break;
                    case 5:
                        // After the decline, a second ReserveTimeout targets 4011 for seven
                        // seconds, from 140729 to 140736. Like case 1, it sets no AnsweringParty.
                        fact1.SegmentDisposition = Disposition.ReserveTimeout;
                        fact1.ConvStartTime = "20180323 140714";
                        fact1.ConvEndTime = "20180323 140809";
                        fact1.SegmentStartTime = "20180323 140729";
                        fact1.SegmentEndTime = "20180323 140736";
                        fact1.Media = segment.Media;
                        fact1.FromName = "Max Power";
                        fact1.FromAddress = "8000";
                        fact1.ToName = "4011";
                        fact1.OriginatingParty = "9913000";
                        fact1.CurrentQueueReporting = "3001";
                        fact1.IsClassificationCode = "False";
                        break;
                    case 6:
                        // The Interflowed segment covers the longest span, 33 seconds from 140736
                        // to 140809. It ends exactly at the conversation end time.
                        fact1.SegmentDisposition = Disposition.Interflowed;
                        fact1.ConvStartTime = "20180323 140714";
                        fact1.ConvEndTime = "20180323 140809";
                        fact1.SegmentStartTime = "20180323 140736";
                        fact1.SegmentEndTime = "20180323 140809";
                        fact1.Media = segment.Media;
                        fact1.FromName = "Max Power";
                        fact1.FromAddress = "8000";
                        fact1.ToName = "4011";
                        fact1.OriginatingParty = "9913000";
                        fact1.AnsweringParty = "4011";
                        fact1.CurrentQueueReporting = "3001";
                        fact1.IsClassificationCode = "False";
                        break;
                    case 7:
                        // The last checked segment is a zero-length InConsideration at the
                        // conversation end, with 4011 as the answering party.
                        // CurrentQueueReporting stays 3001 for every segment.
                        fact1.SegmentDisposition = Disposition.InConsideration;
                        fact1.ConvStartTime = "20180323 140714";
                        fact1.ConvEndTime = "20180323 140809";
                        fact1.SegmentStartTime = "20180323 140809";
                        fact1.SegmentEndTime = "20180323 140809";
                        fact1.Media = segment.Media;
                        fact1.FromName = "Max Power";
                        fact1.FromAddress = "8000";
                        fact1.ToName = "4011";
                        fact1.OriginatingParty = "9913000";
                        fact1.AnsweringParty = "4011";
                        fact1.CurrentQueueReporting = "3001";
                        fact1.IsClassificationCode = "False";
                        break;
                }

                // Both assertion helpers receive the same actual dictionary, expected object and
                // label. They run one after the other for every index, and the label ends with the
                // segment number.
                AssertMock(this, fSegmentFacts, fact1, $"{methodAndReferenceName} Segment {index} ");
                AssertFacts(this, fSegmentFacts, fact1, $"{methodAndReferenceName} Segment {index} ");
            }
        }
    }
}

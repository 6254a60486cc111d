/*
 * Checks that six conversation detail segments for one email conversation (queued, ringing, queued
 * again, agent answer, account code, complete) carry the expected reporting values. It first
 * asserts the count. Then, for each index, it builds an expected ExpandoObject: identity fields
 * are copied from the segment itself, while the disposition, times, names, parties, queue
 * reporting and optional Note or account code are fixed per index. Each segment's dictionary form
 * and its expected object go to AssertMock and then AssertFacts, with a message that names the
 * segment index.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using Rhino.Mocks;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {


        /// <summary>
        /// Check CD rs of all Segment for AcdEmailWithMultipleConversationWithAccountCode PBX
        /// </summary>
        /// <param name="segments"></param>
        private void AcdEmailWithMultipleConversationWithAccountCode_ValidateCDR_Conv1(List<ConversationDetailSegment> segments, string methodName)
        {
            // Every failure message starts with this tag, so a failing assertion names the calling
            // test and, further down, the segment index.
            string logTag = string.Format("ConversationSummaryTests.{0}", methodName);
            // The loop below reads indexes 0 through 5 with ElementAt, so a shorter list would
            // throw rather than fail with a message; checking the count first reports the actual
            // count instead.
            Assert.IsTrue(segments.Count == 6, string.Format("{0} Segments count has changed to {1}", logTag, segments.Count));
            dynamic dictSegment0 = new ExpandoObject();
            for (int i = 0; i < 6; i++)
            {
                var temp = segments.ElementAt(i);
                // ToDictionary supplies the actual values for this segment, and it is the first
                // argument in both assertion calls below.
                var dict1 = temp.ToDictionary();

                // A fresh object on each pass stops members set only in some branches, such as
                // Note or AccountCodeReporting, from carrying over into the next segment's
                // expectations.
                dictSegment0 = new ExpandoObject();

                // These identity and key fields are copied from the segment under test, so the
                // expected object equals the actual one for them by construction; only the values
                // set in the branches below are pinned to fixed text.
                dictSegment0.UniqueId = temp.UniqueId;
                dictSegment0.AnsweringId = temp.AnsweringId;
                dictSegment0.Media = temp.Media;
                dictSegment0.ToId = temp.ToId;
                dictSegment0.OriginatingId = temp.OriginatingId;
                dictSegment0.AccountCodePkey = temp.AccountCodePkey;
                dictSegment0.AnsweringId = temp.AnsweringId;
                dictSegment0.ConvId = temp.ConvId;
                dictSegment0.ConvType = temp.ConvType;
                dictSegment0.CurrentQueueKey = temp.CurrentQueueKey;

                // The index follows list order. All six segments expect the same conversation
                // window, 191230 to 191332 on the same day, while segment start and end times move
                // through the flow.
                if (i == 0)
                {
                    dictSegment0.SegmentDisposition = "Queued";
                    dictSegment0.ConvStartTime = "20250701 191230";
                    dictSegment0.ConvEndTime = "20250701 191332";
                    dictSegment0.SegmentStartTime = "20250701 191230";
                    dictSegment0.SegmentEndTime = "20250701 191332";
                    dictSegment0.FromName = "Sample Sender";
                    dictSegment0.FromAddress = "sample.sender@company.example";
                    dictSegment0.ToName = "EmailQueue2";
                    dictSegment0.OriginatingParty = "customer.sender+1@mail.example";
                    dictSegment0.AnsweringParty = "602";
                    dictSegment0.CurrentQueueReporting = "602";
                }
                else if (i == 1)
                {
                    // Ringing to 6001 spans three seconds, 191239 to 191242, and ends exactly when
                    // the agent-answer segment begins.
                    dictSegment0.SegmentDisposition = "Ringing";
                    dictSegment0.ConvStartTime = "20250701 191230";
                    dictSegment0.ConvEndTime = "20250701 191332";
                    dictSegment0.SegmentStartTime = "20250701 191239";
                    dictSegment0.SegmentEndTime = "20250701 191242";
                    dictSegment0.FromName = "Sample Sender";
                    dictSegment0.FromAddress = "sample.sender@company.example";
                    dictSegment0.ToName = "602";
                    dictSegment0.OriginatingParty = "customer.sender+1@mail.example";
                    dictSegment0.AnsweringParty = "6001";
                    dictSegment0.CurrentQueueReporting = "602";
                    dictSegment0.Note = "25";
                }
                else if (i == 2)
                {
                    // This segment has the same window as the ringing one but names the queue in
                    // ToName, so two segments expect the span 191239 to 191242.
                    dictSegment0.SegmentDisposition = "Queued";
                    dictSegment0.ConvStartTime = "20250701 191230";
                    dictSegment0.ConvEndTime = "20250701 191332";
                    dictSegment0.SegmentStartTime = "20250701 191239";
                    dictSegment0.SegmentEndTime = "20250701 191242";
                    dictSegment0.FromName = "Sample Sender";
                    dictSegment0.FromAddress = "sample.sender@company.example";
                    dictSegment0.ToName = "EmailQueue2";
                    dictSegment0.OriginatingParty = "customer.sender+1@mail.example";
                    dictSegment0.AnsweringParty = "6001";
                    dictSegment0.CurrentQueueReporting = "602";
                    dictSegment0.Note = "25";
                }
                else if (i == 3)
                {
                    // The answer runs from 191242 to the conversation end at 191332, which is 50
                    // seconds.
                    dictSegment0.SegmentDisposition = "AgentAnswer";
                    dictSegment0.ConvStartTime = "20250701 191230";
                    dictSegment0.ConvEndTime = "20250701 191332";
                    dictSegment0.SegmentStartTime = "20250701 191242";
                    dictSegment0.SegmentEndTime = "20250701 191332";
                    dictSegment0.FromName = "Sample Sender";
                    dictSegment0.FromAddress = "sample.sender@company.example";
                    dictSegment0.ToName = "EmailQueue2";
                    dictSegment0.OriginatingParty = "customer.sender+1@mail.example";
                    dictSegment0.AnsweringParty = "6001";
                    dictSegment0.CurrentQueueReporting = "602";
                }
                else if (i == 4)
                {
                    // This segment starts at 191314, inside the answered span, and it is the only
                    // one expecting AccountCodeReporting, with the value 25002.
                    dictSegment0.SegmentDisposition = "AccountCode";
                    dictSegment0.ConvStartTime = "20250701 191230";
                    dictSegment0.ConvEndTime = "20250701 191332";
                    dictSegment0.SegmentStartTime = "20250701 191314";
                    dictSegment0.SegmentEndTime = "20250701 191332";
                    dictSegment0.FromName = "Sample Sender";
                    dictSegment0.FromAddress = "sample.sender@company.example";
                    dictSegment0.ToName = "EmailQueue2";
                    dictSegment0.OriginatingParty = "customer.sender+1@mail.example";
                    dictSegment0.AnsweringParty = "6001";
                    dictSegment0.CurrentQueueReporting = "602";
                    dictSegment0.AccountCodeReporting = "25002";
                }
                else if (i == 5)
                {
                    // Completion is expected as a zero-length segment at the conversation end
                    // time, 191332.
                    dictSegment0.SegmentDisposition = "Complete";
                    dictSegment0.ConvStartTime = "20250701 191230";
                    dictSegment0.ConvEndTime = "20250701 191332";
                    dictSegment0.SegmentStartTime = "20250701 191332";
                    dictSegment0.SegmentEndTime = "20250701 191332";
                    dictSegment0.FromName = "Sample Sender";
                    dictSegment0.FromAddress = "sample.sender@company.example";
                    dictSegment0.ToName = "EmailQueue2";
                    dictSegment0.OriginatingParty = "customer.sender+1@mail.example";
                    dictSegment0.AnsweringParty = "6001";
                    dictSegment0.CurrentQueueReporting = "602";
                    dictSegment0.Note = "1";
                }
                // Both checks receive the same actual dictionary, expected object and index-tagged
                // message, and they run in this order for every segment.
                AssertMock(dict1, dictSegment0, string.Format("{0} Segment {1} ", logTag, i));
                AssertFacts(dict1, dictSegment0, string.Format("{0} Segment {1} ", logTag, i));
            }
        }

    }
}

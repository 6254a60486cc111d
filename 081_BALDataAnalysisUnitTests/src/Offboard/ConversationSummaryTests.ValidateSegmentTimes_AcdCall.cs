/*
 * Checks the first four segments of an ACD call record against fixed expected values. For each
 * segment it builds a dynamic object from two sources: identity fields copied from the segment
 * itself, and hard-coded times, disposition and party values for that position. It then passes the
 * segment's key-value form and this object to AssertMock and AssertFacts. The expected sequence
 * runs Queued, Ringing, AgentAnswer, Complete, with each segment starting when the previous one
 * ends.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Configuration;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class ConversationSummaryTests : GenericSipTestBase
    {
        void ValidateSegmentTimes_AcdCall(List<ConversationDetailSegment> segments)
        {

            // Prefix for the assertion messages, built from the running method's name; each
            // message then adds the segment index.
            var sBase = $"ConversationSummaryTests.{System.Reflection.MethodInfo.GetCurrentMethod().Name}";

            dynamic expected = new ExpandoObject();

            // ElementAt throws if fewer than four segments are passed, and segments past the
            // fourth are never checked.
            for (var i = 0; i < 4; i++)
            {
                var segment = segments.ElementAt(i);
                var spSeg = segment.ToDictionary();//Get key value pairs

                // A fresh object per segment keeps values from one case out of the next, which is
                // why segment 1 ends up with no AnsweringParty.
                expected = new ExpandoObject();

                // These fields come from the segment under test, so they are carried into the
                // comparison rather than pinned to fixed values.
                expected.UniqueId = segment.UniqueId;  //Unique Id = Call identifier
                expected.AnsweringId = segment.AnsweringId;  //Answering Id = Guid: Agent receiving the call (this is different to participating in the call)
                expected.Media = segment.Media; //Guid
                expected.ToId = segment.ToId;//Guid
                expected.OriginatingId = segment.OriginatingId; //Guid
                expected.AccountCodePkey = segment.AccountCodePkey;//Guid
                expected.AnsweringId = segment.AnsweringId; //Guid: Agentid answering the segement
                expected.ConvId = segment.ConvId; //Conversation id - for combined legs
                expected.ConvType = segment.ConvType;//CallType enum
                expected.CurrentQueueKey = segment.CurrentQueueKey;//Queue id - if any
                if (i == 0)
                {
                    // The time part of each string is hhmmss: the conversation spans 15:55:41 to
                    // 15:56:31, and the queued segment runs 15:55:42 to 15:55:51, nine seconds.
                    expected.ConvStartTime = "20180323 155541";
                    expected.ConvEndTime = "20180323 155631";
                    expected.SegmentStartTime = "20180323 155542";
                    expected.SegmentEndTime = "20180323 155551";
                    expected.SegmentDisposition = "Queued";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "Q1";
                    expected.OriginatingParty = "9913000";
                    expected.AnsweringParty = "3001";
                    expected.CurrentQueueReporting = "3001";

                }
                if (i == 1)
                {
                    expected.SegmentDisposition = "Ringing";
                    expected.ConvStartTime = "20180323 155541";
                    expected.ConvEndTime = "20180323 155631";
                    // Ringing starts where the queued segment ended, 15:55:51, and lasts six
                    // seconds.
                    expected.SegmentStartTime = "20180323 155551";
                    expected.SegmentEndTime = "20180323 155557";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "4010";
                    expected.OriginatingParty = "9913000";
                    expected.CurrentQueueReporting = "3001";
                }

                if (i == 2)
                {
                    expected.SegmentDisposition = "AgentAnswer";
                    expected.ConvStartTime = "20180323 155541";
                    expected.ConvEndTime = "20180323 155631";
                    // Agent talk runs 15:55:57 to 15:56:31, 34 seconds, and ends with the
                    // conversation.
                    expected.SegmentStartTime = "20180323 155557";
                    expected.SegmentEndTime = "20180323 155631";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "4010";
                    expected.OriginatingParty = "9913000";
                    expected.AnsweringParty = "4010";
                    expected.CurrentQueueReporting = "3001";
                }

                if (i == 3)
                {
                    expected.SegmentDisposition = "Complete";
                    expected.ConvStartTime = "20180323 155541";
                    expected.ConvEndTime = "20180323 155631";
                    // The closing segment starts and ends at the conversation end, so it has zero
                    // length.
                    expected.SegmentStartTime = "20180323 155631";
                    expected.SegmentEndTime = "20180323 155631";
                    expected.FromName = "Max Power";
                    expected.FromAddress = "8000";
                    expected.ToName = "4010";
                    expected.OriginatingParty = "9913000";
                    expected.AnsweringParty = "4010";
                    expected.CurrentQueueReporting = "3001";
                }

                // Both checks get the same label, so a failure names the method and the segment.
                AssertMock(spSeg, expected, $"{sBase} Segment {i} ");

                AssertFacts(spSeg, expected, $"{sBase} Segment {i} ");
            }


        }

    }
}

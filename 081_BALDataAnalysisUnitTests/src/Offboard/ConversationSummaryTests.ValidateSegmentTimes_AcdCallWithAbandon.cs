/*
 * Checks the first two conversation segments of a queued call that is then abandoned. For each
 * segment it builds an expected record. Identifier fields are copied from the actual segment, and
 * disposition, times and party values are fixed per index. AssertMock and AssertFacts then compare
 * the expected record with the segment's dictionary form. Segments after the second are not
 * examined.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class ConversationSummaryTests : GenericSipTestBase
    {
        private void ValidateSegmentTimes_AcdCallWithAbandon(List<ConversationDetailSegment> segments)
        {
            // The prefix is built from the class name and the reflected method name, so a failure
            // message reads like "ConversationSummaryTests.ValidateSegmentTimes_AcdCallWithAbandon
            // Segment 1 ".
            var idPrefix = String.Format("{0}.{1}", nameof(ConversationSummaryTests), System.Reflection.MethodBase.GetCurrentMethod().Name);

            dynamic testRecord = new ExpandoObject();

            Dictionary<string, string> segment;

            // ElementAt throws if the list has fewer than two segments.
            for (int i = 0; i < 2; i++)
            {
                var segmentObj = segments.ElementAt(i);

                segment = segmentObj.ToDictionary();

                // A fresh ExpandoObject each pass keeps the first segment's members from carrying
                // into the second.
                testRecord = new ExpandoObject();
                // These fields are taken from the actual segment rather than fixed, so they are
                // not checked against constants.
                testRecord.UniqueId = segmentObj.UniqueId;
                testRecord.AnsweringId = segmentObj.AnsweringId;
                testRecord.Media = segmentObj.Media;
                testRecord.ToId = segmentObj.ToId;
                testRecord.OriginatingId = segmentObj.OriginatingId;
                testRecord.AccountCodePkey = segmentObj.AccountCodePkey;
                testRecord.AnsweringId = segmentObj.AnsweringId;
                testRecord.ConvId = segmentObj.ConvId;
                testRecord.ConvType = segmentObj.ConvType;
                testRecord.CurrentQueueKey = segmentObj.CurrentQueueKey;

                // The queued segment starts one second after the conversation starts and ends when
                // the conversation ends.
                if (i == 0)
                {
                    testRecord.SegmentDisposition = "Queued";
                    testRecord.ConvStartTime = "20180321 150953";
                    testRecord.ConvEndTime = "20180321 151106";
                    testRecord.SegmentStartTime = "20180321 150954";
                    testRecord.SegmentEndTime = "20180321 151106";
                    testRecord.FromName = "Max Power";
                    testRecord.FromAddress = "8000";
                    testRecord.ToName = "Q1";
                    testRecord.OriginatingParty = "9913000";
                    testRecord.AnsweringParty = "3001";
                    testRecord.CurrentQueueReporting = "3001";

                }

                // The abandon segment has zero length, with its start and end both at the
                // conversation end time.
                if (i == 1)
                {
                    testRecord.SegmentDisposition = "Abandon";
                    testRecord.ConvStartTime = "20180321 150953";
                    testRecord.ConvEndTime = "20180321 151106";
                    testRecord.SegmentStartTime = "20180321 151106";
                    testRecord.SegmentEndTime = "20180321 151106";
                    testRecord.FromName = "Max Power";
                    testRecord.FromAddress = "8000";
                    testRecord.ToName = "Q1";
                    testRecord.OriginatingParty = "9913000";
                    testRecord.AnsweringParty = "3001";
                    testRecord.CurrentQueueReporting = "3001";
                }


                // Both assertions share the same message so failures point to the same segment
                // index.
                AssertMock(segment, testRecord, string.Format("{0} Segment {1} ", idPrefix, i));

                AssertFacts(segment, testRecord, string.Format("{0} Segment {1} ", idPrefix, i));


            }


        }

    }
}

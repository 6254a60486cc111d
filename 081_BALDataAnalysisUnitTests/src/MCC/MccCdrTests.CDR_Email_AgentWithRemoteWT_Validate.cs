/*
 * Checks the first seven conversation detail segments of an email scenario against expected values
 * fixed by their position in the list. For each index the segment is flattened with ToDictionary,
 * and an expected ExpandoObject is built from two sources. Identifier fields are copied from the
 * segment itself, and disposition, timestamps and party names are set per index. Both are then
 * handed to AssertMock and AssertFacts. The list must be in this exact order: segment i is
 * compared with the expectations written for i.
 */
using BAL.DataAnalysis.UnitTests;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        private void CDR_Email_AGentWithRemoveWT_Validate(List<ConversationDetailSegment> segments, string methodName)
        {
            // This prefix starts every assertion label, so a failure reads like
            // "ConversationSummaryTests.X Segment 3 ".
            string methodDisplayName = $"ConversationSummaryTests.{methodName}";

            dynamic segDict = new ExpandoObject();

            Dictionary<string, string> dict;
            // The loop covers exactly seven segments. ElementAt throws if the list holds fewer,
            // and any segments after index 6 are not checked.
            for (int i = 0; i < 7; i++)
            {
                ConversationDetailSegment seg = segments.ElementAt(i);
                dict = seg.ToDictionary();
                // A fresh object is made on each pass so that properties set for one index do not
                // leak into the next. For example, Note is set for index 0 but not for index 1, so
                // reusing the object would carry Note "25" into segment 1's expectations.
                segDict = new ExpandoObject();
                // These identifier properties come straight from the segment under test. They
                // always agree with dict, and only the properties set in the index blocks below
                // carry fixed expected values.
                segDict.UniqueId = seg.UniqueId;
                segDict.AnsweringId = seg.AnsweringId;
                segDict.Media = seg.Media;
                segDict.ToId = seg.ToId;
                segDict.OriginatingId = seg.OriginatingId;
                segDict.AccountCodePkey = seg.AccountCodePkey;
                segDict.AnsweringId = seg.AnsweringId;
                segDict.ConvId = seg.ConvId;
                segDict.ConvType = seg.ConvType;
                segDict.CurrentQueueKey = seg.CurrentQueueKey;

                // Timestamps use the "yyyyMMdd HHmmss" layout. Every segment shares the
                // conversation window 09:30:01 to 12:30:25, and segment 0 has no OriginatingParty.
                if (i == 0)
                {
                    segDict.SegmentDisposition = "Queued";
                    segDict.ConvStartTime = "20200721 093001";
                    segDict.ConvEndTime = "20200721 123025";
                    segDict.SegmentStartTime = "20200721 084724";
                    segDict.SegmentEndTime = "20200721 084724";
                    segDict.AnsweringParty = "1006";
                    segDict.Note = "25";
                    segDict.CurrentQueueReporting = "003013";
                    segDict.ToName = "EQ1";
                    segDict.FromName = "sender.example";
                    segDict.FromAddress = "inbox@mailbox.example";
                }

                if (i == 1)
                {
                    segDict.SegmentDisposition = "Queued";
                    segDict.ConvStartTime = "20200721 093001";
                    segDict.ConvEndTime = "20200721 123025";
                    segDict.SegmentStartTime = "20200721 084727";
                    segDict.SegmentEndTime = "20200721 084727";
                    segDict.ToName = "EQ1";
                    segDict.FromName = "sender.example";
                    segDict.FromAddress = "inbox@mailbox.example";
                    segDict.OriginatingParty = "support@vendor.example";
                    segDict.AnsweringParty = "003013";
                    segDict.CurrentQueueReporting = "003013";
                }

                // Index 2 is the decline: ToName is agent "1006", the same value that index 0
                // expects as AnsweringParty.
                if (i == 2)
                {
                    segDict.SegmentDisposition = "AgentDecline";
                    segDict.ConvStartTime = "20200721 093001";
                    segDict.ConvEndTime = "20200721 123025";
                    segDict.SegmentStartTime = "20200721 084727";
                    segDict.SegmentEndTime = "20200721 084727";
                    segDict.FromName = "sender.example";
                    segDict.FromAddress = "inbox@mailbox.example";
                    segDict.ToName = "1006";
                    segDict.OriginatingParty = "support@vendor.example";
                    segDict.AnsweringParty = "003013";
                    segDict.CurrentQueueReporting = "003013";
                }

                // Indexes 3 to 5 all start at 12:25:41 and expect AnsweringParty "1034". Only
                // index 5 has a non-zero span, running from 12:25:41 to 12:30:23.
                if (i == 3)
                {
                    segDict.SegmentDisposition = "Ringing";
                    segDict.ConvStartTime = "20200721 093001";
                    segDict.ConvEndTime = "20200721 123025";
                    segDict.SegmentStartTime = "20200721 122541";
                    segDict.SegmentEndTime = "20200721 122541";
                    segDict.FromName = "sender.example";
                    segDict.FromAddress = "inbox@mailbox.example";
                    segDict.ToName = "003013";
                    segDict.OriginatingParty = "support@vendor.example";
                    segDict.AnsweringParty = "1034";
                    segDict.CurrentQueueReporting = "003013";
                    segDict.Note = "25";
                }

                if (i == 4)
                {
                    segDict.SegmentDisposition = "Queued";
                    segDict.ConvStartTime = "20200721 093001";
                    segDict.ConvEndTime = "20200721 123025";
                    segDict.SegmentStartTime = "20200721 122541";
                    segDict.SegmentEndTime = "20200721 122541";
                    segDict.FromName = "sender.example";
                    segDict.FromAddress = "inbox@mailbox.example";
                    segDict.ToName = "EQ1";
                    segDict.OriginatingParty = "support@vendor.example";
                    segDict.AnsweringParty = "1034";
                    segDict.Note = "25";
                    segDict.CurrentQueueReporting = "003013";
                }

                if (i == 5)
                {
                    segDict.SegmentDisposition = "AgentAnswer";
                    segDict.ConvStartTime = "20200721 093001";
                    segDict.ConvEndTime = "20200721 123025";
                    segDict.SegmentStartTime = "20200721 122541";
                    segDict.SegmentEndTime = "20200721 123023";
                    segDict.FromName = "sender.example";
                    segDict.FromAddress = "inbox@mailbox.example";
                    segDict.ToName = "EQ1";
                    segDict.OriginatingParty = "support@vendor.example";
                    segDict.AnsweringParty = "1034";
                    segDict.CurrentQueueReporting = "003013";
                }

                // The work-timer segment starts at 12:30:23, where index 5 ends, and stops at
                // 12:30:25, the same value as ConvEndTime.
                if (i == 6)
                {
                    segDict.SegmentDisposition = "Worktimer";
                    segDict.ConvStartTime = "20200721 093001";
                    segDict.ConvEndTime = "20200721 123025";
                    segDict.SegmentStartTime = "20200721 123023";
                    segDict.SegmentEndTime = "20200721 123025";
                    segDict.FromName = "sender.example";
                    segDict.FromAddress = "inbox@mailbox.example";
                    segDict.ToName = "EQ1";
                    segDict.OriginatingParty = "support@vendor.example";
                    segDict.AnsweringParty = "1034";
                    segDict.CurrentQueueReporting = "003013";
                }

                // AssertMock and AssertFacts receive the same dictionary, expected object and
                // label. The label ends with the index, so a failing assertion names the segment
                // it came from.
                AssertMock(dict, segDict, $"{methodDisplayName} Segment {i} ");
                AssertFacts(dict, segDict, $"{methodDisplayName} Segment {i} ");
            }
        }
    }
}

using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    /// <summary>
    /// Helpers that pieces of this fixture call and no piece holds: written from their callers.
    /// </summary>
    public partial class ConversationSummaryTests : GenericSipTestBase
    {
        private void AssertMock(GenericSipTestBase test, Dictionary<string, string> stats, ExpandoObject mock, string errMsgHeader)
        {
            AssertMock(stats, mock, errMsgHeader);
        }

        private void AssertFacts(GenericSipTestBase test, Dictionary<string, string> stats, ExpandoObject mock, string errMsgHeader)
        {
            AssertFacts(stats, mock, errMsgHeader);
        }

        /// <summary>
        /// The segments of one conversation follow each other: each starts no earlier than the
        /// one before it and ends no earlier than it starts, inside the conversation's times.
        /// </summary>
        private void ValidateSegments_AcdCallWithMultipleAccountCodeWorktimerClassCode(List<ConversationDetailSegment> segments)
        {
            for (int i = 0; i < segments.Count; i++)
            {
                var seg = segments[i];
                Assert.LessOrEqual(seg.SegmentStartTime, seg.SegmentEndTime, "Segment {0} ends before it starts", i);
                Assert.LessOrEqual(seg.ConvStartTime, seg.SegmentStartTime, "Segment {0} starts before its conversation", i);
                Assert.LessOrEqual(seg.SegmentEndTime, seg.ConvEndTime, "Segment {0} ends after its conversation", i);
                if (i > 0)
                    Assert.LessOrEqual(segments[i - 1].SegmentStartTime, seg.SegmentStartTime, "Segment {0} starts before segment {1}", i, i - 1);
            }
        }
    }
}

/*
 * Checks six call-detail segments from a call that passes through a queue and is answered by an
 * agent. For each of the first six segments, the method turns the segment into a dictionary. It
 * then builds an ExpandoObject from identifiers copied off that segment, plus literal disposition,
 * time, party and queue values chosen by the segment's index. Both are passed to AssertMock and
 * then AssertFacts under a label naming the test and segment. Segments must arrive in call order,
 * because only the index decides which disposition is expected.
 */
using NUnit.Framework;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;
using jaltaRen.Framework.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        /// <summary>
        /// Segments must hold at least six items, since ElementAt throws
        /// ArgumentOutOfRangeException past the end; any segment after the sixth is not checked.
        /// </summary>
        private void CDR_NoQueueForAgentAnswer_CDRValidation(string methodName,
            IEnumerable<ConversationDetailSegment> segments)
        {
            // Label prefix: a methodName of "Foo" gives "SIPCallScenarioUnitTests.Foo", which
            // becomes "SIPCallScenarioUnitTests.Foo Segment 2 " for index 2.
            var className = $"SIPCallScenarioUnitTests.{methodName}";

            for (int i = 0; i < 6; i++)
            {
                var detail = segments.ElementAt(i);
                // This dictionary is the actual side that both assertions receive.
                var origDetailDict = detail.ToDictionary();
                // Only members assigned below exist on the expando, so each index yields a
                // different set of expected keys.
                dynamic expected = new System.Dynamic.ExpandoObject();
                // These identifiers are copied from the segment itself rather than fixed as
                // literals; only the index-specific values below are constants.
                expected.UniqueId = detail.UniqueId;
                expected.AnsweringId = detail.AnsweringId;
                expected.Media = detail.Media;
                expected.ToId = detail.ToId;
                expected.OriginatingId = detail.OriginatingId;
                expected.AccountCodePkey = detail.AccountCodePkey;
                expected.AnsweringId = detail.AnsweringId;
                expected.ConvId = detail.ConvId;
                expected.ConvType = detail.ConvType;
                expected.CurrentQueueKey = detail.CurrentQueueKey;
                if (0 == i)
                {
                    // Segment times chain end to start: 071056–071058 queued, 071058–071102
                    // ringing, 071102–071116 answered, a zero-length Complete at 071116, then
                    // 071116–071136, and a zero-length AccountCode at 071136, which equals
                    // ConvEndTime, so the conversation lasts 40 seconds.
                    expected.SegmentDisposition = @"Queued";
                    expected.ConvStartTime = @"20210923 071056";
                    expected.ConvEndTime = @"20210923 071136";
                    expected.SegmentStartTime = @"20210923 071056";
                    expected.SegmentEndTime = @"20210923 071058";
                    expected.FromName = @"Smith Alex";
                    expected.FromAddress = @"3727";
                    expected.ToName = @"Test Queue";
                    expected.OriginatingParty = @"1933";
                    expected.AnsweringParty = @"7202";
                    expected.CurrentQueueReporting = @"7202";
                }
                else if (1 == i)
                {
                    // No AnsweringParty is expected while ringing; the later segments expect 6321,
                    // the same value as ToName here.
                    expected.SegmentDisposition = @"Ringing";
                    expected.ConvStartTime = @"20210923 071056";
                    expected.ConvEndTime = @"20210923 071136";
                    expected.SegmentStartTime = @"20210923 071058";
                    expected.SegmentEndTime = @"20210923 071102";
                    expected.FromName = @"Smith Alex";
                    expected.FromAddress = @"3727";
                    expected.ToName = @"6321";
                    expected.OriginatingParty = @"1933";
                    expected.CurrentQueueReporting = @"7202";
                }
                else if (2 == i)
                {
                    expected.SegmentDisposition = @"AgentAnswer";
                    expected.ConvStartTime = @"20210923 071056";
                    expected.ConvEndTime = @"20210923 071136";
                    expected.SegmentStartTime = @"20210923 071102";
                    expected.SegmentEndTime = @"20210923 071116";
                    expected.FromName = @"Smith Alex";
                    expected.FromAddress = @"3727";
                    expected.ToName = @"6321";
                    expected.OriginatingParty = @"1933";
                    expected.AnsweringParty = @"6321";
                    expected.CurrentQueueReporting = @"7202";
                }
                else if (3 == i)
                {
                    expected.SegmentDisposition = @"Complete";
                    expected.ConvStartTime = @"20210923 071056";
                    expected.ConvEndTime = @"20210923 071136";
                    expected.SegmentStartTime = @"20210923 071116";
                    expected.SegmentEndTime = @"20210923 071116";
                    expected.FromName = @"Smith Alex";
                    expected.FromAddress = @"3727";
                    expected.ToName = @"6321";
                    expected.OriginatingParty = @"1933";
                    expected.AnsweringParty = @"6321";
                    expected.CurrentQueueReporting = @"7202";
                }
                else if (4 == i)
                {
                    // This segment expects no CurrentQueueReporting, and its FromName and ToName
                    // differ from those of segments 0–3.
                    expected.SegmentDisposition = @"Worktimer";
                    expected.ConvStartTime = @"20210923 071056";
                    expected.ConvEndTime = @"20210923 071136";
                    expected.SegmentStartTime = @"20210923 071116";
                    expected.SegmentEndTime = @"20210923 071136";
                    expected.FromName = @"Alex Smith Jr.";
                    expected.FromAddress = @"3727";
                    expected.ToName = @"Jordan Lee";
                    expected.OriginatingParty = @"1933";
                    expected.AnsweringParty = @"6321";
                }
                else if (5 == i)
                {
                    expected.SegmentDisposition = @"AccountCode";
                    expected.ConvStartTime = @"20210923 071056";
                    expected.ConvEndTime = @"20210923 071136";
                    expected.SegmentStartTime = @"20210923 071136";
                    expected.SegmentEndTime = @"20210923 071136";
                    expected.FromName = @"Alex Smith Jr.";
                    expected.FromAddress = @"3727";
                    expected.ToName = @"Jordan Lee";
                    expected.OriginatingParty = @"1933";
                    expected.AnsweringParty = @"6321";
                    // Only this last segment expects an AccountCodeReporting value.
                    expected.AccountCodeReporting = @"-1";
                    expected.CurrentQueueReporting = @"7202";
                }

                // Both checks share the same dictionary, expected object and label, so a failure
                // names the test and segment index.
                AssertMock(origDetailDict, expected, $"{className} Segment {i} ");
                AssertFacts(origDetailDict, expected, $"{className} Segment {i} ");
            }
        }
    }
}

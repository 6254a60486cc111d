/*
 * Checks twelve conversation detail segments of one call against expected values written out by
 * position. For each index it copies identifier fields from the actual segment into a fresh
 * expando object, adds the disposition, times, names and parties expected at that position, and
 * passes both the segment's dictionary form and the expando to AssertMock and AssertFacts. The
 * dispositions run Queued, Ringing, AgentAnswer, Hold, Transfer, then Queued on a second queue,
 * and end with a second agent answering. Expected values are matched by index only, so the caller
 * must supply the segments in this order.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        /// <summary>
        /// The segments must hold at least twelve items, because ElementAt throws for a missing
        /// index. Any items beyond the twelfth are never checked.
        /// </summary>
        private void MiVC_Q1A1_Unsup_Q2A2_CDRValidation(string methodName, IEnumerable<ConversationDetailSegment> segments)
        {
            // Builds the prefix for every failure label. For example, a methodName of "Foo" gives
            // "SIPCallScenarioUnitTests.Foo".
            string scenario = string.Format("SIPCallScenarioUnitTests.{0}", methodName);
            // The object is declared dynamic so the property assignments below bind at run time.
            // This first instance is replaced before it is used.
            dynamic rec = new ExpandoObject();
            Dictionary<string, string> recDict;

            // The count of twelve must match the number of expected-value branches below. An index
            // with no branch would be checked with only the copied identifier fields.
            for (int i = 0; i < 12; i++)
            {
                // Each call walks the sequence from its start, so the segments are re-enumerated
                // once per index.
                var cds = segments.ElementAt(i);
                // Gives the actual values of the segment as a string-keyed dictionary, which both
                // assertion helpers take as the left-hand side.
                recDict = cds.ToDictionary();
                // A new expando is needed on every pass so properties don't carry over from the
                // previous segment. Segments 1 and 8 set no AnsweringParty; without the reset they
                // would inherit segment 0's "8763" and segment 7's "1071".
                rec = new ExpandoObject();

                // These identifier fields are taken from the segment itself instead of from
                // literals, so the expected object always reflects whatever keys the segment
                // carries.
                rec.UniqueId = cds.UniqueId;
                rec.AnsweringId = cds.AnsweringId;
                rec.Media = cds.Media;
                rec.ToId = cds.ToId;
                rec.OriginatingId = cds.OriginatingId;
                rec.AccountCodePkey = cds.AccountCodePkey;
                rec.AnsweringId = cds.AnsweringId;
                rec.ConvId = cds.ConvId;
                rec.ConvType = cds.ConvType;
                rec.CurrentQueueKey = cds.CurrentQueueKey;

                // All twelve branches share the conversation span 094602 to 095410 but give
                // different segment spans. Segment 0 covers the 36 seconds spent in queue 8763
                // before ringing.
                if (i == 0)
                {
                    rec.SegmentDisposition = "Queued";
                    rec.ConvStartTime = "20210309 094602";
                    rec.ConvEndTime = "20210309 095410";
                    rec.SegmentStartTime = "20210309 094602";
                    rec.SegmentEndTime = "20210309 094638";
                    rec.FromName = "DOE-JANE";
                    rec.FromAddress = "+15555550100";
                    rec.ToName = "[8763] Queue";
                    rec.OriginatingParty = "8763";
                    rec.AnsweringParty = "8763";
                    rec.CurrentQueueReporting = "8763";
                }
                else if (i == 1)
                {
                    rec.SegmentDisposition = "Ringing";
                    rec.ConvStartTime = "20210309 094602";
                    rec.ConvEndTime = "20210309 095410";
                    rec.SegmentStartTime = "20210309 094638";
                    rec.SegmentEndTime = "20210309 094640";
                    rec.FromName = "DOE-JANE";
                    rec.FromAddress = "+15555550100";
                    rec.ToName = "1071";
                    rec.OriginatingParty = "8763";
                    rec.CurrentQueueReporting = "8763";
                }
                else if (i == 2)
                {
                    rec.SegmentDisposition = "AgentAnswer";
                    rec.ConvStartTime = "20210309 094602";
                    rec.ConvEndTime = "20210309 095410";
                    rec.SegmentStartTime = "20210309 094640";
                    rec.SegmentEndTime = "20210309 094732";
                    rec.FromName = "DOE-JANE";
                    rec.FromAddress = "+15555550100";
                    rec.ToName = "1071";
                    rec.OriginatingParty = "8763";
                    rec.AnsweringParty = "1071";
                    rec.CurrentQueueReporting = "8763";
                }
                else if (i == 3)
                {
                    rec.SegmentDisposition = "Hold";
                    rec.ConvStartTime = "20210309 094602";
                    rec.ConvEndTime = "20210309 095410";
                    rec.SegmentStartTime = "20210309 094729";
                    rec.SegmentEndTime = "20210309 094732";
                    rec.FromName = "DOE-JANE";
                    rec.FromAddress = "+15555550100";
                    rec.ToName = "1071";
                    rec.OriginatingParty = "8763";
                    rec.AnsweringParty = "1071";
                    rec.CurrentQueueReporting = "8763";
                }
                else if (i == 4)
                {
                    rec.SegmentDisposition = "Transfer";
                    rec.ConvStartTime = "20210309 094602";
                    rec.ConvEndTime = "20210309 095410";
                    rec.SegmentStartTime = "20210309 094732";
                    rec.SegmentEndTime = "20210309 094732";
                    rec.FromName = "DOE-JANE";
                    rec.FromAddress = "+15555550100";
                    rec.ToName = "8731";
                    rec.OriginatingParty = "8763";
                    rec.AnsweringParty = "8731";
                    rec.CurrentQueueReporting = "8763";
                }
                else if (i == 5)
                {
                    rec.SegmentDisposition = "Queued";
                    rec.ConvStartTime = "20210309 094602";
                    rec.ConvEndTime = "20210309 095410";
                    rec.SegmentStartTime = "20210309 094732";
                    rec.SegmentEndTime = "20210309 094732";
                    rec.FromName = "one agent";
                    rec.FromAddress = "1071";
                    rec.ToName = "[8731] Queue";
                    rec.OriginatingParty = "8731";
                    rec.AnsweringParty = "8731";
                    rec.CurrentQueueReporting = "8731";
                }
                else if (i == 6)
                {
                    rec.SegmentDisposition = "Complete";
                    rec.ConvStartTime = "20210309 094602";
                    rec.ConvEndTime = "20210309 095410";
                    rec.SegmentStartTime = "20210309 094732";
                    rec.SegmentEndTime = "20210309 094732";
                    rec.FromName = "one agent";
                    rec.FromAddress = "1071";
                    rec.ToName = "[8731] Queue";
                    rec.OriginatingParty = "8731";
                    rec.AnsweringParty = "1071";
                    rec.CurrentQueueReporting = "8763";
                }
                else if (i == 7)
                {
                    rec.SegmentDisposition = "Worktimer";
                    rec.ConvStartTime = "20210309 094602";
                    rec.ConvEndTime = "20210309 095410";
                    rec.SegmentStartTime = "20210309 094732";
                    rec.SegmentEndTime = "20210309 095410";
                    rec.FromName = "DOE-JANE";
                    rec.FromAddress = "+15555550100";
                    rec.ToName = "[8731] Queue";
                    rec.OriginatingParty = "8731";
                    rec.AnsweringParty = "1071";
                    rec.CurrentQueueReporting = "8763";
                }
                else if (i == 8)
                {
                    rec.SegmentDisposition = "Ringing";
                    rec.ConvStartTime = "20210309 094602";
                    rec.ConvEndTime = "20210309 095410";
                    rec.SegmentStartTime = "20210309 094951";
                    rec.SegmentEndTime = "20210309 094954";
                    rec.FromName = "DOE-JANE";
                    rec.FromAddress = "+15555550100";
                    rec.ToName = "1199";
                    rec.OriginatingParty = "8731";
                    rec.CurrentQueueReporting = "8731";
                }
                else if (i == 9)
                {
                    rec.SegmentDisposition = "AgentAnswer";
                    rec.ConvStartTime = "20210309 094602";
                    rec.ConvEndTime = "20210309 095410";
                    rec.SegmentStartTime = "20210309 094954";
                    rec.SegmentEndTime = "20210309 095339";
                    rec.FromName = "DOE-JANE";
                    rec.FromAddress = "+15555550100";
                    rec.ToName = "1199";
                    rec.OriginatingParty = "8731";
                    rec.AnsweringParty = "1199";
                    rec.CurrentQueueReporting = "8731";
                }
                else if (i == 10)
                {
                    rec.SegmentDisposition = "Complete";
                    rec.ConvStartTime = "20210309 094602";
                    rec.ConvEndTime = "20210309 095410";
                    rec.SegmentStartTime = "20210309 095339";
                    rec.SegmentEndTime = "20210309 095339";
                    rec.FromName = "DOE-JANE";
                    rec.FromAddress = "+15555550100";
                    rec.ToName = "1199";
                    rec.OriginatingParty = "8731";
                    rec.AnsweringParty = "1199";
                    rec.CurrentQueueReporting = "8731";
                }
                else if (i == 11)
                {
                    rec.SegmentDisposition = "Worktimer";
                    rec.ConvStartTime = "20210309 094602";
                    rec.ConvEndTime = "20210309 095410";
                    rec.SegmentStartTime = "20210309 095339";
                    rec.SegmentEndTime = "20210309 095340";
                    rec.FromName = "DOE-JANE";
                    rec.FromAddress = "+15555550100";
                    rec.ToName = "[8731] Queue";
                    rec.OriginatingParty = "8731";
                    rec.AnsweringParty = "1199";
                    rec.CurrentQueueReporting = "8731";
                }

                // Both helpers get the same label, for example "SIPCallScenarioUnitTests.Foo
                // Segment 3 " with a trailing space, so a failure names the scenario and the
                // segment index.
                AssertMock(recDict, rec, string.Format("{0} Segment {1} ", scenario, i));
                AssertFacts(recDict, rec, string.Format("{0} Segment {1} ", scenario, i));
            }
        }
    }
}

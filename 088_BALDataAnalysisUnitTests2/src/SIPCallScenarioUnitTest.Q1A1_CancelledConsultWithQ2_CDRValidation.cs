/*
 * Checks the first eight conversation detail segments of a call scenario against expected values
 * written out in the code. For each index it turns the actual segment into a string dictionary and
 * builds an ExpandoObject expectation. The expectation copies the segment's own identifier fields,
 * then adds the disposition, time, name, address and party values expected at that position. Both
 * are handed to AssertMock and AssertFacts. Positions 0–1 share one conversation time window and
 * positions 2–7 share another, so the order of the incoming segments matters.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest: OffboardTesterBase
    {
        
        /// <summary>
        /// The segments sequence must yield at least eight items in the expected order. ElementAt
        /// throws ArgumentOutOfRangeException when an index is past the end, and anything after the
        /// eighth item is never checked. methodName only feeds the message prefix.
        /// </summary>
        private void Q1A1_CancelledConsultWithQ2_CDRValidation(string methodName, IEnumerable<ConversationDetailSegment> segments)
        {
            // Prefix for the assertion messages; each check appends the segment index, for example
            // "SIPCallScenarioUnitTests.X Segment 3 ".
            var logger = $"SIPCallScenarioUnitTests.{methodName}";

            ConversationDetailSegment segment= null;
            dynamic segmentMock = new ExpandoObject();

            Dictionary<string, string> callSegment;
            for (int index = 0; index < 8; index++)
            {
                // ElementAt on a plain IEnumerable may walk the sequence from the start on each
                // pass, so a lazily produced sequence can be enumerated again for every index.
                segment = segments.ElementAt(index);
                callSegment = segment.ToDictionary();
                // A fresh ExpandoObject for each index keeps members set for an earlier segment,
                // such as AnsweringParty, from carrying into the expectation for a later one.
                segmentMock = new ExpandoObject();
                // These identifier fields are copied from the actual segment, so the expectation
                // takes them as given rather than fixing their values here.
                segmentMock.UniqueId = segment.UniqueId;
                segmentMock.AnsweringId = segment.AnsweringId;
                segmentMock.Media = segment.Media;
                segmentMock.ToId = segment.ToId;
                segmentMock.OriginatingId = segment.OriginatingId;
                segmentMock.AccountCodePkey = segment.AccountCodePkey;
                segmentMock.AnsweringId = segment.AnsweringId;
                segmentMock.ConvId = segment.ConvId;
                segmentMock.ConvType = segment.ConvType;
                segmentMock.CurrentQueueKey = segment.CurrentQueueKey;

                // Indices 0 and 1 describe the shorter conversation, 10:05:08 to 10:05:26. It is
                // queued to queue 522 from 10:05:13, then ends in a zero-length Complete segment
                // at 10:05:26 with AnsweringParty 200 and CurrentQueueReporting 520.
                if (index == 0)
                {
                    segmentMock.SegmentDisposition = "Queued"; 
                    segmentMock.ConvStartTime  = "20210407 100508";
                    segmentMock.ConvEndTime  = "20210407 100526";
                    segmentMock.SegmentStartTime  = "20210407 100513";
                    segmentMock.SegmentEndTime  = "20210407 100526";
                    segmentMock.FromName  = "agent1 agent1"; 
                    segmentMock.FromAddress  = "200";
                    segmentMock.ToName  = "[522] Queue";
                    segmentMock.OriginatingParty = "666";
                    segmentMock.AnsweringParty = "522";
                    segmentMock.CurrentQueueReporting  = "522";
                }
                else if (index == 1)
                {
                    segmentMock.SegmentDisposition = "Complete";
                    segmentMock.ConvStartTime  = "20210407 100508";
                    segmentMock.ConvEndTime  = "20210407 100526";
                    segmentMock.SegmentStartTime  = "20210407 100526";
                    segmentMock.SegmentEndTime  = "20210407 100526";
                    segmentMock.FromName  = "agent1 agent1"; 
                    segmentMock.FromAddress  = "200";
                    segmentMock.ToName  = "[522] Queue";
                    segmentMock.OriginatingParty = "666";
                    segmentMock.AnsweringParty = "200";
                    segmentMock.CurrentQueueReporting  = "520";
                }
                else if (index == 2)
                {
                    // Indices 2 to 7 share the longer conversation, 10:04:47 to 10:06:22, and
                    // their segments are contiguous. Each SegmentStartTime equals the previous
                    // SegmentEndTime: queued 10:04:48–10:04:50, then ringing 10:04:50–10:04:53,
                    // and so on up to 10:05:36.
                    segmentMock.SegmentDisposition = "Queued";
                    segmentMock.ConvStartTime  = "20210407 100447";
                    segmentMock.ConvEndTime  = "20210407 100622";
                    segmentMock.SegmentStartTime  = "20210407 100448";
                    segmentMock.SegmentEndTime  = "20210407 100450";
                    segmentMock.FromName  = "H.AAF"; 
                    segmentMock.FromAddress  = "5705";
                    segmentMock.ToName  = "[520] Queue";
                    segmentMock.OriginatingParty = "520";
                    segmentMock.AnsweringParty = "520";
                    segmentMock.CurrentQueueReporting  = "520";
                }
                else if (index == 3)
                {
                    // The Ringing expectation sets no AnsweringParty member, so the expando for
                    // this index carries one member fewer than the others.
                    segmentMock.SegmentDisposition = "Ringing";
                    segmentMock.ConvStartTime  = "20210407 100447";
                    segmentMock.ConvEndTime  = "20210407 100622";
                    segmentMock.SegmentStartTime  = "20210407 100450";
                    segmentMock.SegmentEndTime  = "20210407 100453";
                    segmentMock.FromName  = "H.AAF"; 
                    segmentMock.FromAddress  = "5705";
                    segmentMock.ToName  = "200";
                    segmentMock.OriginatingParty = "520";
                    segmentMock.CurrentQueueReporting  = "520";
                }
                else if (index == 4)
                {
                    segmentMock.SegmentDisposition = "AgentAnswer";
                    segmentMock.ConvStartTime  = "20210407 100447";
                    segmentMock.ConvEndTime  = "20210407 100622";
                    segmentMock.SegmentStartTime  = "20210407 100453";
                    segmentMock.SegmentEndTime  = "20210407 100508";
                    segmentMock.FromName  = "H.AAF"; 
                    segmentMock.FromAddress  = "5705";
                    segmentMock.ToName  = "200";
                    segmentMock.OriginatingParty = "520";
                    segmentMock.AnsweringParty = "200";
                    segmentMock.CurrentQueueReporting  = "520";
                }
                else if (index == 5)
                {
                    // The hold runs from 10:05:08 to 10:05:30, 22 seconds, and begins at the same
                    // second the shorter conversation at index 0 starts.
                    segmentMock.SegmentDisposition = "Hold";
                    segmentMock.ConvStartTime  = "20210407 100447";
                    segmentMock.ConvEndTime  = "20210407 100622";
                    segmentMock.SegmentStartTime  = "20210407 100508";
                    segmentMock.SegmentEndTime  = "20210407 100530";
                    segmentMock.FromName  = "H.AAF"; 
                    segmentMock.FromAddress  = "5705";
                    segmentMock.ToName  = "200";
                    segmentMock.OriginatingParty = "520";
                    segmentMock.AnsweringParty = "200";
                    segmentMock.CurrentQueueReporting  = "520";
                }
                else if (index == 6)
                {
                    // After the hold, a second AgentAnswer segment covers 10:05:30 to 10:05:36
                    // with the same parties as index 4.
                    segmentMock.SegmentDisposition = "AgentAnswer";
                    segmentMock.ConvStartTime  = "20210407 100447";
                    segmentMock.ConvEndTime  = "20210407 100622";
                    segmentMock.SegmentStartTime  = "20210407 100530";
                    segmentMock.SegmentEndTime  = "20210407 100536";
                    segmentMock.FromName  = "H.AAF"; 
                    segmentMock.FromAddress  = "5705";
                    segmentMock.ToName  = "200";
                    segmentMock.OriginatingParty = "520";
                    segmentMock.AnsweringParty = "200";
                    segmentMock.CurrentQueueReporting  = "520";
                }
                else if (index == 7)
                {
                    // Complete is zero-length at 10:05:36, yet ConvEndTime stays 10:06:22, so the
                    // expected conversation end is not the last segment's end here.
                    segmentMock.SegmentDisposition = "Complete";
                    segmentMock.ConvStartTime  = "20210407 100447";
                    segmentMock.ConvEndTime  = "20210407 100622";
                    segmentMock.SegmentStartTime  = "20210407 100536";
                    segmentMock.SegmentEndTime  = "20210407 100536";
                    segmentMock.FromName  = "H.AAF"; 
                    segmentMock.FromAddress  = "5705";
                    segmentMock.ToName  = "200";
                    segmentMock.OriginatingParty = "520";
                    segmentMock.AnsweringParty = "200";
                    segmentMock.CurrentQueueReporting  = "520";
                }

                // Both checks receive the same dictionary and expectation, AssertMock first. The
                // shared prefix with the index lets a failure name the segment it came from.
                AssertMock(callSegment, segmentMock, $"{logger} Segment {index} ");
                AssertFacts(callSegment, segmentMock, $"{logger} Segment {index} ");
            }
        }
    }
}

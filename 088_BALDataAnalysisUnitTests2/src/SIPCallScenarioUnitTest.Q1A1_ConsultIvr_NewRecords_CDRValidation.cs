/*
 * Checks thirteen call-detail segments of one conversation, one position at a time, against
 * hand-written expected values. In the scenario, a caller at 5705 reaches agent 200 through queue
 * 520, and 200 then places a second call through queue 522 that agent 202 answers. For each
 * position, the segment is flattened with ToDictionary and an ExpandoObject of expectations is
 * built. Identity and queue-key fields are copied from the segment itself, while dispositions,
 * times, names and parties are fixed per index. Both go to AssertMock and then AssertFacts, so the
 * caller must supply segments in exactly the order these indexes assume.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Framework.Common;
using NUnit.Framework.Interfaces;

namespace BAL.DataAnalysis.UnitTests2

{
    //https://opensips.org/Documentation/Script-CDRs-3-1
    
    [TestFixture]
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        
        /// <summary>
        /// The segments sequence must hold at least thirteen items, because fewer makes ElementAt
        /// throw ArgumentOutOfRangeException, and any items past the thirteenth are never checked.
        /// methodName only shapes the failure label.
        /// </summary>
        void Q1A1_ConsultIvr_A1Transfer_Q2A2_NewRecords_CDRValidation(string methodName, IEnumerable<ConversationDetailSegment> segments)
        {

            string scenario = $"SIPCallScenarioUnitTests.{methodName}";
            dynamic accum = new ExpandoObject();
            Dictionary<string, string> d;

            // Positions are not chronological: index 3, the forward into queue 520, starts one
            // second after the conversation opens and earliest of all. Indexes 0 to 2 and 10 to 12
            // belong to the later call placed from 200.
            for (var i = 0; i < 13; i++)
            {
                // ElementAt enumerates the sequence again from its start on every call unless the
                // source is a list, so a lazily built sequence is walked thirteen times.
                var segment = segments.ElementAt(i);
                // d is the actual side passed to both assertions and is rebuilt for every segment.
                d = segment.ToDictionary();
                // A fresh ExpandoObject per segment keeps properties set for one index from
                // leaking into the next. Indexes 2 and 4 set no AnsweringParty, so without this
                // they would carry the previous segment's value.
                accum = new ExpandoObject();
                // These identity and queue-key expectations are taken from the segment under test
                // rather than from fixed scenario values. Only the fields set in the branches
                // below carry scenario-specific expectations.
                accum.UniqueId = segment.UniqueId;
                accum.AnsweringId = segment.AnsweringId;
                accum.Media = segment.Media;
                accum.ToId = segment.ToId;
                accum.OriginatingId = segment.OriginatingId;
                accum.AccountCodePkey = segment.AccountCodePkey;
                accum.AnsweringId = segment.AnsweringId;
                accum.ConvId = segment.ConvId;
                accum.ConvType = segment.ConvType;
                accum.CurrentQueueKey = segment.CurrentQueueKey;
                // Every branch repeats the same conversation start and end times, since all
                // thirteen segments belong to one conversation running from 15:58:57 to 16:02:10.
                if (i == 0)
                {
                    accum.SegmentDisposition = Disposition.ForwardedToAgent;
                    accum.ConvStartTime = "20210331 155857";
                    accum.ConvEndTime = "20210331 160210";
                    accum.SegmentStartTime = "20210331 155924";
                    accum.SegmentEndTime = "20210331 155930";
                    accum.FromName = "agent calling";
                    accum.FromAddress = "200";
                    accum.ToName = "[522] Queue";
                    accum.OriginatingParty = "666";
                    accum.AnsweringParty = "522";
                    accum.CurrentQueueReporting = "522";
                }
                else if (i == 1)
                {
                    // Segment 0 ends at 15:59:30, exactly when this Queued segment starts, and
                    // this one runs ten seconds until index 2 begins ringing 202.
                    accum.SegmentDisposition = Disposition.Queued;
                    accum.ConvStartTime = "20210331 155857";
                    accum.ConvEndTime = "20210331 160210";
                    accum.SegmentStartTime = "20210331 155930";
                    accum.SegmentEndTime = "20210331 155940";
                    accum.FromName = "agent calling";
                    accum.FromAddress = "200";
                    accum.ToName = "[522] Queue";
                    accum.OriginatingParty = "666";
                    accum.AnsweringParty = "200";
                    accum.CurrentQueueReporting = "520";
                }
                else if (i == 2)
                {
                    // Ringing runs from 15:59:40 to 15:59:43, and the AgentAnswer for 202 in index
                    // 10 starts at that same second. Indexes 0, 1, 2 and 10 therefore form an
                    // unbroken chain for the second call, and no AnsweringParty is expected here.
                    accum.SegmentDisposition = "Ringing";
                    accum.ConvStartTime = "20210331 155857";
                    accum.ConvEndTime = "20210331 160210";
                    accum.SegmentStartTime = "20210331 155940";
                    accum.SegmentEndTime = "20210331 155943";
                    accum.FromName = "agent calling";
                    accum.FromAddress = "200";
                    accum.ToName = "202";
                    accum.OriginatingParty = "666";
                    accum.CurrentQueueReporting = "522";
                }
                else if (i == 3)
                {
                    // Index 3 opens the first call: it is forwarded to queue 520 for one second,
                    // after which index 4 rings agent 200 for four seconds.
                    accum.SegmentDisposition = Disposition.ForwardedToAgent;
                    accum.ConvStartTime = "20210331 155857";
                    accum.ConvEndTime = "20210331 160210";
                    accum.SegmentStartTime = "20210331 155858";
                    accum.SegmentEndTime = "20210331 155859";
                    accum.FromName = "H.AAF";
                    accum.FromAddress = "5705";
                    accum.ToName = "[520] Queue";
                    accum.OriginatingParty = "520";
                    accum.AnsweringParty = "520";
                    accum.CurrentQueueReporting = "520";
                }

                else if (i == 4)
                {
                    accum.SegmentDisposition = "Ringing";
                    accum.ConvStartTime = "20210331 155857";
                    accum.ConvEndTime = "20210331 160210";
                    accum.SegmentStartTime = "20210331 155859";
                    accum.SegmentEndTime = "20210331 155903";
                    accum.FromName = "H.AAF";
                    accum.FromAddress = "5705";
                    accum.ToName = "200";
                    accum.OriginatingParty = "520";
                    accum.CurrentQueueReporting = "520";
                }
                else if (i == 5)
                {
                    // Agent 200 answers at 15:59:03, and this segment runs 26 seconds to 15:59:29.
                    // That is the moment the hold in index 6 ends and the zero-length transfer in
                    // index 7 occurs.
                    accum.SegmentDisposition = Disposition.AgentAnswer;
                    accum.ConvStartTime = "20210331 155857";
                    accum.ConvEndTime = "20210331 160210";
                    accum.SegmentStartTime = "20210331 155903";
                    accum.SegmentEndTime = "20210331 155929";
                    accum.FromName = "H.AAF";
                    accum.FromAddress = "5705";
                    accum.ToName = "200";
                    accum.OriginatingParty = "520";
                    accum.AnsweringParty = "200";
                    accum.CurrentQueueReporting = "520";
                }
                else if (i == 6)
                {
                    // The hold lies inside the answered span of index 5, lasting ten seconds from
                    // 15:59:19 to 15:59:29.
                    accum.SegmentDisposition = "Hold";
                    accum.ConvStartTime = "20210331 155857";
                    accum.ConvEndTime = "20210331 160210";
                    accum.SegmentStartTime = "20210331 155919";
                    accum.SegmentEndTime = "20210331 155929";
                    accum.FromName = "H.AAF";
                    accum.FromAddress = "5705";
                    accum.ToName = "200";
                    accum.OriginatingParty = "520";
                    accum.AnsweringParty = "200";
                    accum.CurrentQueueReporting = "520";
                }
                else if (i == 7)
                {
                    // Transfer has equal start and end times, making it a zero-length marker, and
                    // the Complete segment in index 8 then lasts one second.
                    accum.SegmentDisposition = "Transfer";
                    accum.ConvStartTime = "20210331 155857";
                    accum.ConvEndTime = "20210331 160210";
                    accum.SegmentStartTime = "20210331 155929";
                    accum.SegmentEndTime = "20210331 155929";
                    accum.FromName = "H.AAF";
                    accum.FromAddress = "5705";
                    accum.ToName = "200";
                    accum.OriginatingParty = "520";
                    accum.AnsweringParty = "200";
                    accum.CurrentQueueReporting = "520";
                }
                else if (i == 8)
                {
                    accum.SegmentDisposition = "Complete";
                    accum.ConvStartTime = "20210331 155857";
                    accum.ConvEndTime = "20210331 160210";
                    accum.SegmentStartTime = "20210331 155929";
                    accum.SegmentEndTime = "20210331 155930";
                    accum.FromName = "H.AAF";
                    accum.FromAddress = "5705";
                    accum.ToName = "200";
                    accum.OriginatingParty = "520";
                    accum.AnsweringParty = "200";
                    accum.CurrentQueueReporting = "520";
                }
                else if (i == 9)
                {
                    // Wrap-up for agent 200 runs 32 seconds from 15:59:30, overlapping segments of
                    // the second call. ToName switches to the calling agent's name here and again
                    // in index 12.
                    accum.SegmentDisposition = "Worktimer";
                    accum.ConvStartTime = "20210331 155857";
                    accum.ConvEndTime = "20210331 160210";
                    accum.SegmentStartTime = "20210331 155930";
                    accum.SegmentEndTime = "20210331 160002";
                    accum.FromName = "H.AAF";
                    accum.FromAddress = "5705";
                    accum.ToName = "agent calling";
                    accum.OriginatingParty = "520";
                    accum.AnsweringParty = "200";
                    accum.CurrentQueueReporting = "520";
                }
                else if (i == 10)
                {
                    // Here the disposition is the string "AgentAnswer" rather than
                    // Disposition.AgentAnswer as in index 5, and expected dispositions appear in
                    // both forms throughout.
                    accum.SegmentDisposition = "AgentAnswer";
                    accum.ConvStartTime = "20210331 155857";
                    accum.ConvEndTime = "20210331 160210";
                    accum.SegmentStartTime = "20210331 155943";
                    accum.SegmentEndTime = "20210331 160010";
                    accum.FromName = "agent calling";
                    accum.FromAddress = "200";
                    accum.ToName = "202";
                    accum.OriginatingParty = "666";
                    accum.AnsweringParty = "202";
                    accum.CurrentQueueReporting = "522";
                }
                else if (i == 11)
                {
                    // Complete for agent 202 is zero-length at 16:00:10, the second at which the
                    // 27-second answered span of index 10 ends.
                    accum.SegmentDisposition = "Complete";
                    accum.ConvStartTime = "20210331 155857";
                    accum.ConvEndTime = "20210331 160210";
                    accum.SegmentStartTime = "20210331 160010";
                    accum.SegmentEndTime = "20210331 160010";
                    accum.FromName = "agent calling";
                    accum.FromAddress = "200";
                    accum.ToName = "202";
                    accum.OriginatingParty = "666";
                    accum.AnsweringParty = "202";
                    accum.CurrentQueueReporting = "522";
                }
                else if (i == 12)
                {
                    // The final wrap-up runs 120 seconds, from 16:00:10 to 16:02:10, ending
                    // exactly at the conversation end time. FromName and FromAddress return to the
                    // first caller's values while the originating party stays 666.
                    accum.SegmentDisposition = "Worktimer";
                    accum.ConvStartTime = "20210331 155857";
                    accum.ConvEndTime = "20210331 160210";
                    accum.SegmentStartTime = "20210331 160010";
                    accum.SegmentEndTime = "20210331 160210";
                    accum.FromName = "H.AAF";
                    accum.FromAddress = "5705";
                    accum.ToName = "agent calling";
                    accum.OriginatingParty = "666";
                    accum.AnsweringParty = "202";
                    accum.CurrentQueueReporting = "522";
                }


                // Both checks receive the same flattened segment, expectations and label, and the
                // label ends with the segment index so a failure points to the exact position.
                AssertMock(d, accum, $"{scenario} Segment {i} ");
                // AssertFacts runs after AssertMock on identical inputs, so if AssertMock throws,
                // the facts for that segment and all later segments are not checked.
                AssertFacts(d, accum, $"{scenario} Segment {i} ");

            }
        }

    }


}

/*
 * Supplies the expected call-detail rows for an ACD email that is queued, rings an agent, is
 * answered, parked, answered again, completed and then followed by a work timer. For each of the
 * first seven segments it builds a dynamic expected record. It copies identity and key fields
 * straight from the actual segment and adds fixed per-position values for disposition, times,
 * names and parties. Both records then go to AssertMock and AssertFacts, so the order of segments
 * in the list is part of what is checked.
 */
using BAL.DataAnalysis.UnitTests.Properties;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis;
using NUnit.Framework;
using Csla;
using jaltaRen.Framework.Common;
using System.Dynamic;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        /// <summary>
        /// Needs at least seven segments, since ElementAt throws for a missing index, and any
        /// segment after the seventh is not checked. methodName only changes the failure label, so
        /// other tests can reuse these expectations under their own name.
        /// </summary>
        private void AcdEmailWithParkWorkTimer_ValidateCDR(List<ConversationDetailSegment> segments, string methodName = "AcdEmailWithParkWorkTimer")
        {
            // With the default name this yields
            // "ConversationSummaryTests.AcdEmailWithParkWorkTimer", and each assertion appends the
            // index, for example "... Segment 3 " for the park segment.
            string message = string.Format("ConversationSummaryTests.{0}", methodName);
            dynamic cdrSegment1 = new ExpandoObject();
            for (int i = 0; i < 7; i++)
            {
                // The actual segment is flattened to a dictionary, and that dictionary is the side
                // the expected record is compared against.
                var output = segments.ElementAt(i).ToDictionary();
                // A fresh object on each pass keeps a value such as Note, which is set only for
                // segment 5, from carrying into the segment after it.
                cdrSegment1 = new ExpandoObject();
                // These identity and key fields are copied from the actual segment, so they match
                // by construction; only the fields set per index below carry fixed expectations.
                cdrSegment1.UniqueId = segments.ElementAt(i).UniqueId;
                cdrSegment1.AnsweringId = segments.ElementAt(i).AnsweringId;
                cdrSegment1.Media = segments.ElementAt(i).Media;
                cdrSegment1.ToId = segments.ElementAt(i).ToId;
                cdrSegment1.OriginatingId = segments.ElementAt(i).OriginatingId;
                cdrSegment1.AccountCodePkey = segments.ElementAt(i).AccountCodePkey;
                cdrSegment1.AnsweringId = segments.ElementAt(i).AnsweringId;
                cdrSegment1.ConvId = segments.ElementAt(i).ConvId;
                cdrSegment1.ConvType = segments.ElementAt(i).ConvType;
                cdrSegment1.CurrentQueueKey = segments.ElementAt(i).CurrentQueueKey;
                // All seven segments share the conversation span 101244 to 101552. Segment 0
                // starts and ends at 101244, a zero-length queued entry whose answering party is
                // still the queue 3101.
                if (i == 0)
                {
                    cdrSegment1.SegmentDisposition = "Queued";
                    cdrSegment1.ConvStartTime = "20180326 101244";
                    cdrSegment1.ConvEndTime = "20180326 101552";
                    cdrSegment1.SegmentStartTime = "20180326 101244";
                    cdrSegment1.SegmentEndTime = "20180326 101244";
                    cdrSegment1.FromName = "Jordan Sample";
                    cdrSegment1.FromAddress = "jordan.sample@contoso.example";
                    cdrSegment1.ToName = "EQ1";
                    cdrSegment1.OriginatingParty = "jordan.test@mail.example";
                    cdrSegment1.AnsweringParty = "3101";
                    cdrSegment1.CurrentQueueReporting = "3101";
                }
                // Ringing to agent 4010 runs from 101245 to 101250. From here on AnsweringParty is
                // 4010, and only this segment has the queue number 3101 as ToName instead of EQ1.
                if (i == 1)
                {
                    cdrSegment1.SegmentDisposition = "Ringing";
                    cdrSegment1.ConvStartTime = "20180326 101244";
                    cdrSegment1.ConvEndTime = "20180326 101552";
                    cdrSegment1.SegmentStartTime = "20180326 101245";
                    cdrSegment1.SegmentEndTime = "20180326 101250";
                    cdrSegment1.FromName = "Jordan Sample";
                    cdrSegment1.FromAddress = "jordan.sample@contoso.example";
                    cdrSegment1.ToName = "3101";
                    cdrSegment1.OriginatingParty = "jordan.test@mail.example";
                    cdrSegment1.AnsweringParty = "4010";
                    cdrSegment1.CurrentQueueReporting = "3101";
                }
                // Each later segment starts where the previous one ended, so the first answered
                // span runs from 101250 to 101320, 30 seconds.
                if (i == 2)
                {
                    cdrSegment1.SegmentDisposition = "AgentAnswer";
                    cdrSegment1.ConvStartTime = "20180326 101244";
                    cdrSegment1.ConvEndTime = "20180326 101552";
                    cdrSegment1.SegmentStartTime = "20180326 101250";
                    cdrSegment1.SegmentEndTime = "20180326 101320";
                    cdrSegment1.FromName = "Jordan Sample";
                    cdrSegment1.FromAddress = "jordan.sample@contoso.example";
                    cdrSegment1.ToName = "EQ1";
                    cdrSegment1.OriginatingParty = "jordan.test@mail.example";
                    cdrSegment1.AnsweringParty = "4010";
                    cdrSegment1.CurrentQueueReporting = "3101";
                }
                // The park runs from 101320 to 101433, 73 seconds, and sits between the two
                // answered spans.
                if (i == 3)
                {
                    cdrSegment1.SegmentDisposition = "EmailPark";
                    cdrSegment1.ConvStartTime = "20180326 101244";
                    cdrSegment1.ConvEndTime = "20180326 101552";
                    cdrSegment1.SegmentStartTime = "20180326 101320";
                    cdrSegment1.SegmentEndTime = "20180326 101433";
                    cdrSegment1.FromName = "Jordan Sample";
                    cdrSegment1.FromAddress = "jordan.sample@contoso.example";
                    cdrSegment1.ToName = "EQ1";
                    cdrSegment1.OriginatingParty = "jordan.test@mail.example";
                    cdrSegment1.AnsweringParty = "4010";
                    cdrSegment1.CurrentQueueReporting = "3101";
                }
                // The second answered span after the park runs from 101433 to 101522, 49 seconds.
                if (i == 4)
                {
                    cdrSegment1.SegmentDisposition = "AgentAnswer";
                    cdrSegment1.ConvStartTime = "20180326 101244";
                    cdrSegment1.ConvEndTime = "20180326 101552";
                    cdrSegment1.SegmentStartTime = "20180326 101433";
                    cdrSegment1.SegmentEndTime = "20180326 101522";
                    cdrSegment1.FromName = "Jordan Sample";
                    cdrSegment1.FromAddress = "jordan.sample@contoso.example";
                    cdrSegment1.ToName = "EQ1";
                    cdrSegment1.OriginatingParty = "jordan.test@mail.example";
                    cdrSegment1.CurrentQueueReporting = "3101";
                    cdrSegment1.AnsweringParty = "4010";
                }
                // Complete is zero length at 101522 and is the only segment expected to carry Note
                // "1".
                if (i == 5)
                {
                    cdrSegment1.SegmentDisposition = "Complete";
                    cdrSegment1.ConvStartTime = "20180326 101244";
                    cdrSegment1.ConvEndTime = "20180326 101552";
                    cdrSegment1.SegmentStartTime = "20180326 101522";
                    cdrSegment1.SegmentEndTime = "20180326 101522";
                    cdrSegment1.FromName = "Jordan Sample";
                    cdrSegment1.FromAddress = "jordan.sample@contoso.example";
                    cdrSegment1.ToName = "EQ1";
                    cdrSegment1.OriginatingParty = "jordan.test@mail.example";
                    cdrSegment1.AnsweringParty = "4010";
                    cdrSegment1.Note = "1";
                    cdrSegment1.CurrentQueueReporting = "3101";
                }
                // The work timer starts at the completion time and ends at 101552, which equals
                // ConvEndTime, so it runs 30 seconds and closes the conversation.
                if (i == 6)
                {
                    cdrSegment1.SegmentDisposition = "Worktimer";
                    cdrSegment1.ConvStartTime = "20180326 101244";
                    cdrSegment1.ConvEndTime = "20180326 101552";
                    cdrSegment1.SegmentStartTime = "20180326 101522";
                    cdrSegment1.SegmentEndTime = "20180326 101552";
                    cdrSegment1.FromName = "Jordan Sample";
                    cdrSegment1.FromAddress = "jordan.sample@contoso.example";
                    cdrSegment1.ToName = "EQ1";
                    cdrSegment1.OriginatingParty = "jordan.test@mail.example";
                    cdrSegment1.AnsweringParty = "4010";
                    cdrSegment1.CurrentQueueReporting = "3101";
                }
                // Both checks get the same pair and label, so a failure names the segment index it
                // came from.
                this.AssertMock(output, cdrSegment1, string.Format("{0} Segment {1} ", message, i));
                this.AssertFacts(output, cdrSegment1, string.Format("{0} Segment {1} ", message, i));
            }
        }
    }
}

/*
 * Checks fifteen conversation detail segments for an email contact that is queued, answered by one
 * agent, transferred to a second agent, sent back to the queue, answered again, given an account
 * code, completed and followed by wrap-up timers. For each index the loop builds an expected
 * record as an ExpandoObject: identity fields are copied straight from the actual segment, and
 * disposition, time, party and queue values are hard-coded. It then passes that record and the
 * segment's dictionary form to AssertMock and AssertFacts, labelled with the method name and
 * segment index. The segments must arrive in exactly the order the branches expect.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Csla.Data;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        
        /// <summary>
        /// Needs at least fifteen segments, because ElementAt throws ArgumentOutOfRangeException
        /// past the end of the list; any segments beyond index 14 are ignored. The methodName
        /// argument only changes the label used in assertion messages.
        /// </summary>
        private void AcdEmailWithTransferToAgentTransferToQueueAccountCodeWorktimer_ValidateCDR(List<ConversationDetailSegment> segments, string methodName = "AcdEmailWithTransferToAgentTransferToQueueAccountCodeWorktimer")
        {
            // With the default name, a failing check on segment 3 is labelled
            // "ConversationSummaryTests.AcdEmailWithTransferToAgentTransferToQueueAccountCodeWorktimer
            // Segment 3 ".
            string dicID = $"ConversationSummaryTests.{methodName}";
            // This initial object is never asserted, because each pass of the loop replaces it
            // before use.
            dynamic item = new ExpandoObject();
           
            // The bound of 15 matches branches 0 to 14. Adding a segment to the scenario means
            // raising this bound and adding a branch for the new index.
            for (int i = 0; i < 15; i++)
            {
                var segment = segments.ElementAt(i);
                // The dictionary is the actual side of the comparison, while the dynamic item
                // holds the expected values.
                Dictionary<string, string> mockSegmentCdr = segment.ToDictionary();
                // A fresh object for every segment keeps one-off fields from carrying over.
                // Without it, segment 13 would still hold AccountCodeReporting "4" and segment 14
                // would still hold Note "1".
                item = new ExpandoObject();
                // These fields come from the segment itself rather than from constants. Their
                // comparison therefore passes for whatever values the segment holds, as long as
                // its dictionary matches its properties.
                item.UniqueId = segment.UniqueId;
                item.AnsweringId = segment.AnsweringId;
                item.Media = segment.Media;
                item.ToId = segment.ToId;
                item.OriginatingId = segment.OriginatingId;
                item.AccountCodePkey = segment.AccountCodePkey;
                item.AnsweringId = segment.AnsweringId;
                item.ConvId = segment.ConvId;
                item.ConvType = segment.ConvType;
                item.CurrentQueueKey = segment.CurrentQueueKey;

                // Times use the form "yyyyMMdd HHmmss". ConvStartTime 143800 and ConvEndTime
                // 144121 stay the same in every branch. The first queued segment starts and ends
                // at 14:38:01, so it lasts zero seconds.
                if (i == 0)
                {
                    item.SegmentDisposition = "Queued";
                    item.ConvStartTime = "20180404 143800";
                    item.ConvEndTime = "20180404 144121";
                    item.SegmentStartTime = "20180404 143801";
                    item.SegmentEndTime = "20180404 143801";
                    item.FromName = "Alex Sample";
                    item.FromAddress = "alex.sample@vendor.example";
                    item.ToName = "EQ1";
                    item.OriginatingParty = "sample.sender@mail.example";
                    item.AnsweringParty = "3101";
                    item.CurrentQueueReporting = "3101";
                }

                // Ringing lasts from 143801 to 143819, which is 18 seconds. ToName holds the queue
                // value 3101, and AnsweringParty holds the first agent, 4010.
                if (i == 1) // Ring All
                {
                    item.SegmentDisposition = "Ringing";
                    item.ConvStartTime = "20180404 143800";
                    item.ConvEndTime = "20180404 144121";
                    item.SegmentStartTime = "20180404 143801";
                    item.SegmentEndTime = "20180404 143819";
                    item.FromName = "Alex Sample";
                    item.FromAddress = "alex.sample@vendor.example";
                    item.ToName = "3101";
                    item.OriginatingParty = "sample.sender@mail.example";
                    item.AnsweringParty = "4010";
                    item.CurrentQueueReporting = "3101";
                }

                // Agent 4010 handles the contact from 143819 to 143907, 48 seconds. ToName
                // switches back to "EQ1".
                if (i == 2)
                {
                    item.SegmentDisposition = "AgentAnswer";
                    item.ConvStartTime = "20180404 143800";
                    item.ConvEndTime = "20180404 144121";
                    item.SegmentStartTime = "20180404 143819";
                    item.SegmentEndTime = "20180404 143907";
                    item.FromName = "Alex Sample";
                    item.FromAddress = "alex.sample@vendor.example";
                    item.ToName = "EQ1";
                    item.OriginatingParty = "sample.sender@mail.example";
                    item.AnsweringParty = "4010";
                    item.CurrentQueueReporting = "3101";
                }

                // The transfer segment lasts zero seconds at 143907. ToName is the transferring
                // agent 4010, and AnsweringParty is the target 4011.
                if (i == 3) // Agent Transfer via Xfer button
                {
                    item.SegmentDisposition = "Transfer";
                    item.ConvStartTime = "20180404 143800";
                    item.ConvEndTime = "20180404 144121";
                    item.SegmentStartTime = "20180404 143907";
                    item.SegmentEndTime = "20180404 143907";
                    item.FromName = "Alex Sample";
                    item.FromAddress = "alex.sample@vendor.example";
                    item.ToName = "4010";
                    item.OriginatingParty = "sample.sender@mail.example";
                    item.AnsweringParty = "4011";
                    item.CurrentQueueReporting = "3101";
                }
                // The wrap-up timer for 4010 starts at the transfer time and runs 30 seconds, to
                // 143937. It overlaps the ringing in segment 5, so segment times are not strictly
                // sequential.
                if (i == 4)
                {
                    item.SegmentDisposition = "Worktimer";
                    item.ConvStartTime = "20180404 143800";
                    item.ConvEndTime = "20180404 144121";
                    item.SegmentStartTime = "20180404 143907";
                    item.SegmentEndTime = "20180404 143937";
                    item.FromName = "Alex Sample";
                    item.FromAddress = "alex.sample@vendor.example";
                    item.ToName = "4010";
                    item.OriginatingParty = "sample.sender@mail.example";
                    item.AnsweringParty = "4010";
                    item.CurrentQueueReporting = "3101";
                }
                // The contact rings the second agent 4011 for six seconds, from 143907 to 143913.
                if (i == 5)
                {
                    item.SegmentDisposition = "Ringing";
                    item.ConvStartTime = "20180404 143800";
                    item.ConvEndTime = "20180404 144121";
                    item.SegmentStartTime = "20180404 143907";
                    item.SegmentEndTime = "20180404 143913";
                    item.FromName = "Alex Sample";
                    item.FromAddress = "alex.sample@vendor.example";
                    item.ToName = "3101";
                    item.OriginatingParty = "sample.sender@mail.example";
                    item.AnsweringParty = "4011";
                    item.CurrentQueueReporting = "3101";
                }
                // Agent 4011 handles the contact from 143913 to 143958, 45 seconds.
                if (i == 6)
                {
                    item.SegmentDisposition = "AgentAnswer";
                    item.ConvStartTime = "20180404 143800";
                    item.ConvEndTime = "20180404 144121";
                    item.SegmentStartTime = "20180404 143913";
                    item.SegmentEndTime = "20180404 143958";
                    item.FromName = "Alex Sample";
                    item.FromAddress = "alex.sample@vendor.example";
                    item.ToName = "EQ1";
                    item.OriginatingParty = "sample.sender@mail.example";
                    item.AnsweringParty = "4011";
                    item.CurrentQueueReporting = "3101";
                }

                // In this transfer, AnsweringParty is 3101, the same as CurrentQueueReporting.
                // That marks a transfer back to the queue rather than to an agent.
                if (i == 7) // Agent Transfer via DPT Programmed Button
                {
                    item.SegmentDisposition = "Transfer";
                    item.ConvStartTime = "20180404 143800";
                    item.ConvEndTime = "20180404 144121";
                    item.SegmentStartTime = "20180404 143958";
                    item.SegmentEndTime = "20180404 143958";
                    item.FromName = "Alex Sample";
                    item.FromAddress = "alex.sample@vendor.example";
                    item.ToName = "4011";
                    item.OriginatingParty = "sample.sender@mail.example";
                    item.AnsweringParty = "3101";
                    item.CurrentQueueReporting = "3101";
                }
                // Agent 4011's wrap-up lasts 30 seconds, from 143958 to 144028, and overlaps the
                // requeue and ringing in segments 9 and 10.
                if (i == 8)
                {
                    item.SegmentDisposition = "Worktimer";
                    item.ConvStartTime = "20180404 143800";
                    item.ConvEndTime = "20180404 144121";
                    item.SegmentStartTime = "20180404 143958";
                    item.SegmentEndTime = "20180404 144028";
                    item.FromName = "Alex Sample";
                    item.FromAddress = "alex.sample@vendor.example";
                    item.ToName = "4011";
                    item.OriginatingParty = "sample.sender@mail.example";
                    item.AnsweringParty = "4011";
                    item.CurrentQueueReporting = "3101";
                }
                // Requeued for one second, from 143958 to 143959, before the queue offers the
                // contact again.
                if (i == 9)
                {
                    item.SegmentDisposition = "Queued";
                    item.ConvStartTime = "20180404 143800";
                    item.ConvEndTime = "20180404 144121";
                    item.SegmentStartTime = "20180404 143958";
                    item.SegmentEndTime = "20180404 143959";
                    item.FromName = "Alex Sample";
                    item.FromAddress = "alex.sample@vendor.example";
                    item.ToName = "EQ1";
                    item.OriginatingParty = "sample.sender@mail.example";
                    item.AnsweringParty = "3101";
                    item.CurrentQueueReporting = "3101";
                }
                // The second offer goes to agent 4010 and rings for six seconds, from 143959 to
                // 144005.
                if (i == 10)
                {
                    item.SegmentDisposition = "Ringing";
                    item.ConvStartTime = "20180404 143800";
                    item.ConvEndTime = "20180404 144121";
                    item.SegmentStartTime = "20180404 143959";
                    item.SegmentEndTime = "20180404 144005";
                    item.FromName = "Alex Sample";
                    item.FromAddress = "alex.sample@vendor.example";
                    item.ToName = "3101";
                    item.OriginatingParty = "sample.sender@mail.example";
                    item.AnsweringParty = "4010";
                    item.CurrentQueueReporting = "3101";
                }
                // Agent 4010 handles the contact from 144005 to 144051, 46 seconds.
                if (i == 11)
                {
                    item.SegmentDisposition = "AgentAnswer";
                    item.ConvStartTime = "20180404 143800";
                    item.ConvEndTime = "20180404 144121";
                    item.SegmentStartTime = "20180404 144005";
                    item.SegmentEndTime = "20180404 144051";
                    item.FromName = "Alex Sample";
                    item.FromAddress = "alex.sample@vendor.example";
                    item.ToName = "EQ1";
                    item.OriginatingParty = "sample.sender@mail.example";
                    item.AnsweringParty = "4010";
                    item.CurrentQueueReporting = "3101";
                }

                // The account-code segment starts at 144029, inside the answer interval of segment
                // 11, and ends with it at 144051. AccountCodeReporting is expected only on this
                // segment.
                if (i == 12)
                {
                    item.SegmentDisposition = "AccountCode";
                    item.ConvStartTime = "20180404 143800";
                    item.ConvEndTime = "20180404 144121";
                    item.SegmentStartTime = "20180404 144029";
                    item.SegmentEndTime = "20180404 144051";
                    item.FromName = "Alex Sample";
                    item.FromAddress = "alex.sample@vendor.example";
                    item.ToName = "EQ1";
                    item.OriginatingParty = "sample.sender@mail.example";
                    item.AnsweringParty = "4010";
                    item.AccountCodeReporting = "4";
                    item.CurrentQueueReporting = "3101";
                }

                // Completion is a zero-length segment at 144051. Note "1" is expected only here.
                if (i == 13)
                {
                    item.SegmentDisposition = "Complete";
                    item.ConvStartTime = "20180404 143800";
                    item.ConvEndTime = "20180404 144121";
                    item.SegmentStartTime = "20180404 144051";
                    item.SegmentEndTime = "20180404 144051";
                    item.FromName = "Alex Sample";
                    item.FromAddress = "alex.sample@vendor.example";
                    item.ToName = "EQ1";
                    item.OriginatingParty = "sample.sender@mail.example";
                    item.AnsweringParty = "4010";
                    item.Note = "1";
                    item.CurrentQueueReporting = "3101";
                }

                // The final 30-second wrap-up ends at 144121, which equals ConvEndTime. The
                // conversation's end time therefore matches the end of the last worktimer, not the
                // end of the completion segment.
                if (i == 14)
                {
                    item.SegmentDisposition = "Worktimer";
                    item.ConvStartTime = "20180404 143800";
                    item.ConvEndTime = "20180404 144121";
                    item.SegmentStartTime = "20180404 144051";
                    item.SegmentEndTime = "20180404 144121";
                    item.FromName = "Alex Sample";
                    item.FromAddress = "alex.sample@vendor.example";
                    item.ToName = "EQ1";
                    item.OriginatingParty = "sample.sender@mail.example";
                    item.AnsweringParty = "4010";
                    item.CurrentQueueReporting = "3101";
                }

                // Both checks receive the same actual and expected pair. The index in the label
                // identifies which segment failed.
                this.AssertMock(mockSegmentCdr, item, $"{dicID} Segment {i} ");
                this.AssertFacts(mockSegmentCdr, item, $"{dicID} Segment {i} ");
            }

            
        }

    }
}

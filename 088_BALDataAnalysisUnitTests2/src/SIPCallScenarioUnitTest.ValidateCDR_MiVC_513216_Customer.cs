/*
 * Checks the conversation detail segments produced for one SIP call scenario against fixed
 * expectations, one segment at a time. For each position from 0 to 10 it turns the segment into a
 * string dictionary and builds a fresh dynamic expected object. That object copies the segment's
 * own identity and queue key fields, then adds the disposition, times, names and parties expected
 * at that position. The dictionary, the object and a label then go to both AssertMock and
 * AssertFacts. Expectations are chosen by list position alone, so the order in which segments
 * arrive is part of what is tested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.UnitTests.Common;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Configuration;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        /// <summary>
        /// The caller supplies the method name, which only feeds the failure label, and the segment
        /// list, which must hold at least eleven entries in call order.
        /// </summary>
        void ValidateCDR_MiVC_513216_Customer(string methodName, List<ConversationDetailSegment> segments)
        {
            // Built once here, then extended with the segment index, so a failing segment reads as
            // "SIPCallScenarioUnitTests.<methodName> Segment 3 ".
            var message = String.Format("SIPCallScenarioUnitTests.{0}", methodName);
            dynamic o = new System.Dynamic.ExpandoObject();

            // Exactly indices 0 through 10 are checked. Any segments after the eleventh are
            // ignored, and a list with fewer than eleven entries fails inside ElementAt before any
            // later segment is checked.
            for (int index = 0; index < 11; index++)
            {
                var segment = segments.ElementAt(index);
                Dictionary<string, string> actual = segment.ToDictionary();

                // A new expected object per segment keeps values from the previous position from
                // leaking forward. Without it, segment 1, which sets no AnsweringParty, would
                // still carry the value set for segment 0.
                o = new System.Dynamic.ExpandoObject();
                // These fields are copied from the segment under test rather than fixed, so they
                // match by construction. Only the values set in the branch below pin down the
                // call's behaviour.
                o.UniqueId = segment.UniqueId;
                o.AnsweringId = segment.AnsweringId;
                o.Media = segment.Media;
                o.ToId = segment.ToId;
                o.OriginatingId = segment.OriginatingId;
                o.AccountCodePkey = segment.AccountCodePkey;
                o.AnsweringId = segment.AnsweringId;
                o.ConvId = segment.ConvId;
                o.ConvType = segment.ConvType;
                o.CurrentQueueKey = segment.CurrentQueueKey;

                // Assert ConversationDetail (0)
                if (index == 0)
                {
                    // Every segment expects the same conversation start and end time, so only the
                    // segment times, disposition and parties tell the positions apart.
                    o.SegmentDisposition = "Queued";
                    o.ConvStartTime = "20201211 133529";
                    o.ConvEndTime = "20201211 133952";
                    // Segment 0 runs from 133546 to 133646, one minute in queue. Segment 1 then
                    // starts at exactly 133646.
                    o.SegmentStartTime = "20201211 133546";
                    o.SegmentEndTime = "20201211 133646";
                    o.FromName = "JANE DOE";
                    o.FromAddress = "+15555550100";
                    o.ToName = "[8730] Queue";
                    o.OriginatingParty = "8785";
                    o.AnsweringParty = "8730";
                    o.CurrentQueueReporting = "8730";
                }

                // Assert ConversationDetail (1)
                if (index == 1)
                {
                    // The ringing segment lasts two seconds, 133646 to 133648, and is the only
                    // position that sets no AnsweringParty.
                    o.SegmentDisposition = "Ringing";
                    o.ConvStartTime = "20201211 133529";
                    o.ConvEndTime = "20201211 133952";
                    o.SegmentStartTime = "20201211 133646";
                    o.SegmentEndTime = "20201211 133648";
                    o.FromName = "JANE DOE";
                    o.FromAddress = "+15555550100";
                    o.ToName = "2060";
                    o.OriginatingParty = "8785";
                    o.CurrentQueueReporting = "8730";
                }

                // Assert ConversationDetail (2)
                if (index == 2)
                {
                    o.SegmentDisposition = "AgentAnswer";
                    o.ConvStartTime = "20201211 133529";
                    o.ConvEndTime = "20201211 133952";
                    // The agent answer runs from 133648 to 133830, 1 min 42 s, and ends when the
                    // transfer happens.
                    o.SegmentStartTime = "20201211 133648";
                    o.SegmentEndTime = "20201211 133830";
                    o.FromName = "JANE DOE";
                    o.FromAddress = "+15555550100";
                    o.ToName = "2060";
                    o.OriginatingParty = "8785";
                    o.AnsweringParty = "2060";
                    o.CurrentQueueReporting = "8730";
                }

                // Assert ConversationDetail (3)
                if (index == 3)
                {
                    o.SegmentDisposition = "Hold";
                    o.ConvStartTime = "20201211 133529";
                    o.ConvEndTime = "20201211 133952";
                    // The hold starts at 133827, three seconds before segment 2 ends, and ends
                    // with it at 133830. Hold time is expected to overlap the answered segment
                    // rather than follow it.
                    o.SegmentStartTime = "20201211 133827";
                    o.SegmentEndTime = "20201211 133830";
                    o.FromName = "JANE DOE";
                    o.FromAddress = "+15555550100";
                    o.ToName = "2060";
                    o.OriginatingParty = "8785";
                    o.AnsweringParty = "2060";
                    o.CurrentQueueReporting = "8730";
                }

                // Assert ConversationDetail (4)
                if (index == 4)
                {
                    o.SegmentDisposition = "Transfer";
                    o.ConvStartTime = "20201211 133529";
                    o.ConvEndTime = "20201211 133952";
                    // Segments 4, 5 and 6 all start and end at 133830, so each expects a
                    // zero-length segment at the moment of transfer.
                    o.SegmentStartTime = "20201211 133830";
                    o.SegmentEndTime = "20201211 133830";
                    o.FromName = "JANE DOE";
                    o.FromAddress = "+15555550100";
                    o.ToName = "8756";
                    o.OriginatingParty = "8785";
                    o.AnsweringParty = "8756";
                    o.CurrentQueueReporting = "8730";
                }

                // Assert ConversationDetail (5)
                if (index == 5)
                {
                    o.SegmentDisposition = "Queued";
                    o.ConvStartTime = "20201211 133529";
                    o.ConvEndTime = "20201211 133952";
                    o.SegmentStartTime = "20201211 133830";
                    o.SegmentEndTime = "20201211 133830";
                    o.FromName = "JANE DOE";
                    o.FromAddress = "+15555550100";
                    o.ToName = "[8756] Queue";
                    // From here on the originating party is the second queue, 8756, instead of the
                    // first caller party. The reporting queue also switches to 8756 for this one
                    // segment.
                    o.OriginatingParty = "8756";
                    o.AnsweringParty = "8756";
                    o.CurrentQueueReporting = "8756";
                }

                // Assert ConversationDetail (6)
                if (index == 6)
                {
                    o.SegmentDisposition = "Complete";
                    o.ConvStartTime = "20201211 133529";
                    o.ConvEndTime = "20201211 133952";
                    o.SegmentStartTime = "20201211 133830";
                    o.SegmentEndTime = "20201211 133830";
                    o.FromName = "JANE DOE";
                    o.FromAddress = "+15555550100";
                    o.ToName = "[8756] Queue";
                    o.OriginatingParty = "8756";
                    o.AnsweringParty = "2060";
                    // The completed and first wrap-up segments still report against the first
                    // queue, 8730, and name the first agent, 2060, as answering party.
                    o.CurrentQueueReporting = "8730";
                }

                // Assert ConversationDetail (7)
                if (index == 7)
                {
                    o.SegmentDisposition = "Worktimer";
                    o.ConvStartTime = "20201211 133529";
                    o.ConvEndTime = "20201211 133952";
                    o.SegmentStartTime = "20201211 133830";
                    // The first agent's wrap-up runs one minute, 133830 to 133930, while segment 8
                    // for the second agent starts two seconds in.
                    o.SegmentEndTime = "20201211 133930";
                    o.FromName = "JANE DOE";
                    o.FromAddress = "+15555550100";
                    o.ToName = "[8756] Queue";
                    o.OriginatingParty = "8756";
                    o.AnsweringParty = "2060";
                    o.CurrentQueueReporting = "8730";
                }

                // Assert ConversationDetail (8)
                if (index == 8)
                {
                    o.SegmentDisposition = "AgentAnswer";
                    o.ConvStartTime = "20201211 133529";
                    o.ConvEndTime = "20201211 133952";
                    // The second agent's answer runs 133832 to 133932 and overlaps segment 7.
                    o.SegmentStartTime = "20201211 133832";
                    o.SegmentEndTime = "20201211 133932";
                    o.FromName = "JANE DOE";
                    o.FromAddress = "+15555550100";
                    o.ToName = "[8756] Queue";
                    o.OriginatingParty = "8756";
                    o.AnsweringParty = "2070";
                    o.CurrentQueueReporting = "8756";
                }

                // Assert ConversationDetail (9)
                if (index == 9)
                {
                    // The requeue is another zero-length segment at 133932, where the second
                    // agent's answer ends, with the queue itself as answering party.
                    o.SegmentDisposition = "Requeue";
                    o.ConvStartTime = "20201211 133529";
                    o.ConvEndTime = "20201211 133952";
                    o.SegmentStartTime = "20201211 133932";
                    o.SegmentEndTime = "20201211 133932";
                    o.FromName = "JANE DOE";
                    o.FromAddress = "+15555550100";
                    o.ToName = "[8756] Queue";
                    o.OriginatingParty = "8756";
                    o.AnsweringParty = "8756";
                    o.CurrentQueueReporting = "8756";
                }

                // Assert ConversationDetail (10)
                if (index == 10)
                {
                    o.SegmentDisposition = "Worktimer";
                    o.ConvStartTime = "20201211 133529";
                    o.ConvEndTime = "20201211 133952";
                    o.SegmentStartTime = "20201211 133932";
                    // The final wrap-up ends at 133952, the same stamp as the conversation end, so
                    // the last segment closes the conversation.
                    o.SegmentEndTime = "20201211 133952";
                    o.FromName = "JANE DOE";
                    o.FromAddress = "+15555550100";
                    o.ToName = "agent4 agent4";
                    o.OriginatingParty = "8756";
                    o.AnsweringParty = "2070";
                    o.CurrentQueueReporting = "8756";
                }

                // Both checks get the same actual dictionary, expected object and label, so a
                // mismatch in either one names the method and segment index.
                AssertMock(actual, o, String.Format("{0} Segment {1} ", message, index));
                AssertFacts(actual, o, String.Format("{0} Segment {1} ", message, index));
            }
        }
    }
}

/*
 * Checks six conversation segments of one call against hand-written expected values, segment by
 * segment in list order. For each index the identity fields are copied from the segment itself,
 * and the disposition, times, names and parties are fixed literals that describe the call passing
 * through queued, ringing, answered, ringing, complete and worktimer states. Each segment's
 * dictionary form and the expected object go to AssertMock and then AssertFacts, labelled with the
 * test name and the segment index.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using BAL.DataAnalysis.UnitTests2;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.UnitTests.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Configuration;
using jaltaRen.BAL.DataAnalysis;
using System.Runtime.CompilerServices;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        /// <summary>
        /// methodName only builds the assertion label. segments must hold at least six items in
        /// call order, because items are read by position; LINQ's ElementAt throws
        /// ArgumentOutOfRangeException if fewer exist, and items past the sixth are never checked.
        /// </summary>
        private void MiVC_Q1A1_LongWorktimer_CDRValidation(string methodName, IEnumerable<ConversationDetailSegment> segments)
        {
            // Prefix shared by every assertion message, so a failure names both the test method
            // and the segment index.
            var testName = $"SIPCallScenarioUnitTests.{methodName}";
            dynamic f = new ExpandoObject();

            for (int i = 0; i < 6; i++)
            {
                // ElementAt walks the sequence from the start on each pass when it is not an
                // indexed list, so the segments are read by position rather than kept as one
                // enumeration.
                var segment = segments.ElementAt(i);
                var cdr = segment.ToDictionary();

                // A new ExpandoObject per segment keeps properties set for one index from reaching
                // the next; segments 1 and 3 set no AnsweringParty and segment 3 sets no
                // CurrentQueueReporting, so a reused object would still carry values from the
                // segment before.
                f = new ExpandoObject();
                // Identity and linking fields come from the segment under test, so only the
                // literal fields below fix what the data must contain.
                f.UniqueId = segment.UniqueId;
                f.AnsweringId = segment.AnsweringId;
                f.Media = segment.Media;
                f.ToId = segment.ToId;
                f.OriginatingId = segment.OriginatingId;
                f.AccountCodePkey = segment.AccountCodePkey;
                f.AnsweringId = segment.AnsweringId;
                f.ConvId = segment.ConvId;
                f.ConvType = segment.ConvType;

                // The segment times chain: each start equals the previous end, 090531, 090532 and
                // then 091050 three times, and the last segment ends at 091052, the same as
                // ConvEndTime.
                if (i == 0)
                {
                    f.SegmentDisposition = "Queued";
                    f.ConvStartTime = "20210309 090338";
                    f.ConvEndTime = "20210309 091052";
                    f.SegmentStartTime = "20210309 090402";
                    // From 090402 to 090531 this queued segment lasts 89 seconds, and the 24
                    // seconds from ConvStartTime at 090338 come before it.
                    f.SegmentEndTime = "20210309 090531";
                    f.FromName = "SPAM? LOS ANGEL";
                    f.FromAddress = "+15555550123";
                    f.ToName = "[213] Queue";
                    f.OriginatingParty = "8787";
                    f.AnsweringParty = "213";
                    f.CurrentQueueKey = segment.CurrentQueueKey;
                    f.CurrentQueueReporting = "213";
                }
                if (i == 1)
                {
                    f.SegmentDisposition = "Ringing";
                    f.ConvStartTime = "20210309 090338";
                    f.ConvEndTime = "20210309 091052";
                    f.SegmentStartTime = "20210309 090531";
                    f.SegmentEndTime = "20210309 090532";
                    f.FromName = "SPAM? LOS ANGEL";
                    f.FromAddress = "+15555550123";
                    f.ToName = "1199";
                    f.OriginatingParty = "8787";
                    f.CurrentQueueKey = segment.CurrentQueueKey;
                    f.CurrentQueueReporting = "213";
                }
                if (i == 2)
                {
                    f.SegmentDisposition = "AgentAnswer";
                    f.ConvStartTime = "20210309 090338";
                    f.ConvEndTime = "20210309 091052";
                    f.SegmentStartTime = "20210309 090532";
                    // The answered segment runs from 090532 to 091050, 5 minutes 18 seconds, the
                    // longest in the call.
                    f.SegmentEndTime = "20210309 091050";
                    f.FromName = "SPAM? LOS ANGEL";
                    f.FromAddress = "+15555550123";
                    f.ToName = "1199";
                    f.OriginatingParty = "8787";
                    f.AnsweringParty = "1199";
                    f.CurrentQueueKey = segment.CurrentQueueKey;
                    f.CurrentQueueReporting = "213";
                }
                if (i == 3)
                {
                    f.SegmentDisposition = "Ringing";
                    f.ConvStartTime = "20210309 090338";
                    f.ConvEndTime = "20210309 091052";
                    f.SegmentStartTime = "20210309 091050";
                    // Start and end are equal here and in segment 4, so both segments are expected
                    // to last zero seconds.
                    f.SegmentEndTime = "20210309 091050";
                    f.FromName = "SPAM? LOS ANGEL";
                    f.FromAddress = "+15555550123";
                    f.ToName = "1000";
                    f.OriginatingParty = "8787";
                    f.CurrentQueueKey = segment.CurrentQueueKey;
                }
                if (i == 4)
                {
                    f.SegmentDisposition = "Complete";
                    f.ConvStartTime = "20210309 090338";
                    f.ConvEndTime = "20210309 091052";
                    f.SegmentStartTime = "20210309 091050";
                    f.SegmentEndTime = "20210309 091050";
                    f.FromName = "SPAM? LOS ANGEL";
                    f.FromAddress = "+15555550123";
                    f.ToName = "1000";
                    f.OriginatingParty = "8787";
                    f.AnsweringParty = "1199";
                    f.CurrentQueueKey = segment.CurrentQueueKey;
                    f.CurrentQueueReporting = "213";
                }
                if (i == 5)
                {
                    f.SegmentDisposition = "Worktimer";
                    f.ConvStartTime = "20210309 090338";
                    f.ConvEndTime = "20210309 091052";
                    f.SegmentStartTime = "20210309 091050";
                    // The worktimer segment spans the final 2 seconds, 091050 to 091052, closing
                    // exactly at the conversation end time.
                    f.SegmentEndTime = "20210309 091052";
                    f.FromName = "SPAM? LOS ANGEL";
                    f.FromAddress = "+15555550123";
                    f.ToName = "agent calling";
                    f.OriginatingParty = "8787";
                    f.AnsweringParty = "1199";
                    f.CurrentQueueKey = segment.CurrentQueueKey;
                    f.CurrentQueueReporting = "213";
                }

                // Both calls get the same record and expected object; each runs for every index,
                // and segment 0 is checked first.
                AssertMock(cdr, f, $"{testName} Segment {i} ");
                AssertFacts(cdr, f, $"{testName} Segment {i} ");
            }
        }
    }
}

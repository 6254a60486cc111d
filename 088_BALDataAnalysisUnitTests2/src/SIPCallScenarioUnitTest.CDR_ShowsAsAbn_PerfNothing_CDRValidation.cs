/*
 * Checks each conversation detail segment of a call that shows as abandoned against expected
 * values built in a dynamic record. Identifiers are copied from the segment itself, so the
 * disposition, times, names and parties are what is really tested. The first segment must be
 * Queued and the second Abandon, and each record goes to AssertMock and AssertFacts under a label
 * naming its segment.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        private void CDR_ShowsAsAbn_PerfNothing_CDRValidation(string methodName, IEnumerable<jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConversationDetailSegment> segments)
        {
            // Prefix for failure labels, giving for example "SIPCallScenarioUnitTests.X Segment 1
            // ".
            var testIdentifier = $"SIPCallScenarioUnitTests.{methodName}";
            dynamic cdr;

            for (int i = 0; i < segments.Count(); i++)
            {
                var segment = segments.ElementAt(i);

                // The dictionary form of the segment is the actual side passed to both assertions.
                var cdrDict = segment.ToDictionary();

                // A new record per segment keeps fields from keeping over, so
                // CurrentQueueReporting, set only for segment 0, is absent for segment 1.
                cdr = new ExpandoObject();
                // These values come from the segment being checked, so they match by construction.
                cdr.UniqueId = segment.UniqueId;
                cdr.AnsweringId = segment.AnsweringId;
                cdr.Media = segment.Media;
                cdr.ToId = segment.ToId;
                cdr.OriginatingId = segment.OriginatingId;
                cdr.AccountCodePkey = segment.AccountCodePkey;
                cdr.AnsweringId = segment.AnsweringId;
                cdr.ConvId = segment.ConvId;
                cdr.ConvType = segment.ConvType;
                cdr.CurrentQueueKey = segment.CurrentQueueKey;

                // Segments beyond index 1 get only the copied identifiers.
                if (i == 0)
                {
                    cdr.SegmentDisposition = "Queued";
                    cdr.ConvStartTime = "20210309 084441";
                    cdr.ConvEndTime = "20210309 084442";
                    cdr.SegmentStartTime = "20210309 084441";
                    cdr.SegmentEndTime = "20210309 084442";
                    cdr.FromName = "JORDAN SAMPLE";
                    cdr.FromAddress = "+15555550123";
                    cdr.ToName = "[8763] Queue";
                    cdr.OriginatingParty = "8763";
                    cdr.AnsweringParty = "8763";
                    cdr.CurrentQueueReporting = "8763";
                }
                else if (i == 1)
                {
                    cdr.SegmentDisposition = "Abandon";
                    cdr.ConvStartTime = "20210309 084441";
                    cdr.ConvEndTime = "20210309 084617";
                    // The abandon segment starts at 084442, where the queued segment ended, and
                    // ends with the conversation at 084617.
                    cdr.SegmentStartTime = "20210309 084442";
                    cdr.SegmentEndTime = "20210309 084617";
                    cdr.FromName = "JORDAN SAMPLE";
                    cdr.FromAddress = "+15555550123";
                    cdr.ToName = "[8763] Queue";
                    cdr.OriginatingParty = "8763";
                    cdr.AnsweringParty = "1362";
                }

                AssertMock(cdrDict, cdr, $"{testIdentifier} Segment {i} ");

                AssertFacts(cdrDict, cdr, $"{testIdentifier} Segment {i} ");
            }
        }
    }
}

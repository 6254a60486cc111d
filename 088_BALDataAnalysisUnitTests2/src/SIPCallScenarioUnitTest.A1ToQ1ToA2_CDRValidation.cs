/*
 * Checks the six call-detail segments of a call placed from 2315 to queue 202 and answered by
 * 1387, in the fixed order OffHook, Queued, Ringing, AgentAnswer, Complete, Worktimer. For each
 * segment it turns the actual record into a dictionary and builds an expected ExpandoObject. The
 * expected object's identity and key fields are read from that same record, while its disposition,
 * times, names and parties are fixed literals. Both objects go to AssertMock and then AssertFacts,
 * under a label naming the test and segment index. The caller must supply the segments already in
 * order, because position alone decides which expectations apply.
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
    [TestFixture]
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        /// <summary>
        /// Expects at least six segments: ElementAt throws ArgumentOutOfRangeException for a
        /// missing index, and segments past index 5 are never examined. Unless segments implements
        /// IList&lt;T&gt;, each ElementAt call walks the sequence from its start again, so a lazily
        /// built sequence is evaluated once per call.
        /// </summary>
        private void A1ToQ1ToA2_CDR_CDRValidation(string methodName, IEnumerable<ConversationDetailSegment> segments)
        {
            // With methodName "Run" and index 3, the label passed to both checks is
            // "SIPCallScenarioUnitTests.Run Segment 3 ", trailing space included, so a failure
            // points at the test and the segment.
            string tableName = string.Format("SIPCallScenarioUnitTests.{0}", methodName);

            // Segment 0 - OffHook
            int index = 0;
            // The dictionary form of the actual segment is what the checks compare; the same
            // segment also feeds the expected entry's identity fields below.
            var dictionary1 = segments.ElementAt(index).ToDictionary();
            // Identifier and key members are read from the actual segment, so the expected entry
            // holds whatever the record holds for them. Only the literal members that follow carry
            // fixed expectations.
            dynamic entry1 = new ExpandoObject();
            entry1.UniqueId = segments.ElementAt(index).UniqueId;
            entry1.AnsweringId = segments.ElementAt(index).AnsweringId;
            entry1.Media = segments.ElementAt(index).Media;
            entry1.ToId = segments.ElementAt(index).ToId;
            entry1.OriginatingId = segments.ElementAt(index).OriginatingId;
            entry1.AccountCodePkey = segments.ElementAt(index).AccountCodePkey;
            entry1.AnsweringId = segments.ElementAt(index).AnsweringId;
            entry1.ConvId = segments.ElementAt(index).ConvId;
            entry1.ConvType = segments.ElementAt(index).ConvType;
            entry1.CurrentQueueKey = segments.ElementAt(index).CurrentQueueKey;
            // Conversation start and end are the same literals on every segment. Each segment's
            // own start matches the previous segment's end, and this first one lasts one second
            // from the conversation start.
            entry1.SegmentDisposition = "OffHook";
            entry1.ConvStartTime = "20210308 094229";
            entry1.ConvEndTime = "20210308 094616";
            entry1.SegmentStartTime = "20210308 094229";
            entry1.SegmentEndTime = "20210308 094230";
            entry1.FromName = "agent calling";
            entry1.FromAddress = "2315";
            entry1.ToName = "[202] Queue";
            entry1.OriginatingParty = "2315";
            entry1.CurrentQueueReporting = "202";

            // Every segment gets the same pair of checks, in this order, with the same actual
            // dictionary, expected entry and label.
            this.AssertMock(dictionary1, entry1, string.Format("{0} Segment {1} ", tableName, index));
            this.AssertFacts(dictionary1, entry1, string.Format("{0} Segment {1} ", tableName, index));

            // Segment 1 - Queued
            index = 1;
            // Queued segment at index 2 of the sequence's positions, i.e. index 1; identity fields
            // are again taken from the record itself.
            var dictionary2 = segments.ElementAt(index).ToDictionary();
            dynamic entry2 = new ExpandoObject();
            entry2.UniqueId = segments.ElementAt(index).UniqueId;
            entry2.AnsweringId = segments.ElementAt(index).AnsweringId;
            entry2.Media = segments.ElementAt(index).Media;
            entry2.ToId = segments.ElementAt(index).ToId;
            entry2.OriginatingId = segments.ElementAt(index).OriginatingId;
            entry2.AccountCodePkey = segments.ElementAt(index).AccountCodePkey;
            entry2.AnsweringId = segments.ElementAt(index).AnsweringId;
            entry2.ConvId = segments.ElementAt(index).ConvId;
            entry2.ConvType = segments.ElementAt(index).ConvType;
            entry2.CurrentQueueKey = segments.ElementAt(index).CurrentQueueKey;
            entry2.SegmentDisposition = "Queued";
            entry2.ConvStartTime = "20210308 094229";
            entry2.ConvEndTime = "20210308 094616";
            // Queued lasts one second and begins exactly where OffHook ended.
            entry2.SegmentStartTime = "20210308 094230";
            entry2.SegmentEndTime = "20210308 094231";
            entry2.FromName = "agent calling";
            entry2.FromAddress = "2315";
            entry2.ToName = "[202] Queue";
            entry2.OriginatingParty = "2315";
            // While queued, the answering party is expected to be the queue number 202 rather than
            // an agent.
            entry2.AnsweringParty = "202";
            entry2.CurrentQueueReporting = "202";

            this.AssertMock(dictionary2, entry2, string.Format("{0} Segment {1} ", tableName, index));
            this.AssertFacts(dictionary2, entry2, string.Format("{0} Segment {1} ", tableName, index));

            // Segment 2 - Ringing
            index = 2;
            var dictionary3 = segments.ElementAt(index).ToDictionary();
            dynamic entry3 = new ExpandoObject();
            entry3.UniqueId = segments.ElementAt(index).UniqueId;
            entry3.AnsweringId = segments.ElementAt(index).AnsweringId;
            entry3.Media = segments.ElementAt(index).Media;
            entry3.ToId = segments.ElementAt(index).ToId;
            entry3.OriginatingId = segments.ElementAt(index).OriginatingId;
            entry3.AccountCodePkey = segments.ElementAt(index).AccountCodePkey;
            entry3.AnsweringId = segments.ElementAt(index).AnsweringId;
            entry3.ConvId = segments.ElementAt(index).ConvId;
            entry3.ConvType = segments.ElementAt(index).ConvType;
            entry3.CurrentQueueKey = segments.ElementAt(index).CurrentQueueKey;
            entry3.SegmentDisposition = "Ringing";
            entry3.ConvStartTime = "20210308 094229";
            entry3.ConvEndTime = "20210308 094616";
            // Ringing runs three seconds, from the end of Queued to the start of the agent answer.
            entry3.SegmentStartTime = "20210308 094231";
            entry3.SegmentEndTime = "20210308 094234";
            entry3.FromName = "agent calling";
            entry3.FromAddress = "2315";
            // From Ringing on, ToName is the agent's number instead of the queue name. Unlike the
            // other segments, this entry sets neither AnsweringParty nor CurrentQueueReporting.
            entry3.ToName = "1387";
            entry3.OriginatingParty = "2315";

            this.AssertMock(dictionary3, entry3, string.Format("{0} Segment {1} ", tableName, index));
            this.AssertFacts(dictionary3, entry3, string.Format("{0} Segment {1} ", tableName, index));

            // Segment 3 - AgentAnswer
            index = 3;
            var dictionary4 = segments.ElementAt(index).ToDictionary();
            dynamic entry4 = new ExpandoObject();
            entry4.UniqueId = segments.ElementAt(index).UniqueId;
            entry4.AnsweringId = segments.ElementAt(index).AnsweringId;
            entry4.Media = segments.ElementAt(index).Media;
            entry4.ToId = segments.ElementAt(index).ToId;
            entry4.OriginatingId = segments.ElementAt(index).OriginatingId;
            entry4.AccountCodePkey = segments.ElementAt(index).AccountCodePkey;
            entry4.AnsweringId = segments.ElementAt(index).AnsweringId;
            entry4.ConvId = segments.ElementAt(index).ConvId;
            entry4.ConvType = segments.ElementAt(index).ConvType;
            entry4.CurrentQueueKey = segments.ElementAt(index).CurrentQueueKey;
            entry4.SegmentDisposition = "AgentAnswer";
            entry4.ConvStartTime = "20210308 094229";
            entry4.ConvEndTime = "20210308 094616";
            // The answered period spans forty-two seconds and ends at the same instant at which
            // both Complete and Worktimer begin.
            entry4.SegmentStartTime = "20210308 094234";
            entry4.SegmentEndTime = "20210308 094316";
            entry4.FromName = "agent calling";
            entry4.FromAddress = "2315";
            entry4.ToName = "1387";
            entry4.OriginatingParty = "2315";
            // Answering party is the agent 1387, and queue reporting stays 202 even though the
            // call is no longer in the queue.
            entry4.AnsweringParty = "1387";
            entry4.CurrentQueueReporting = "202";

            this.AssertMock(dictionary4, entry4, string.Format("{0} Segment {1} ", tableName, index));
            this.AssertFacts(dictionary4, entry4, string.Format("{0} Segment {1} ", tableName, index));

            // Segment 4 - Complete!
            index = 4;
            var dictionary5 = segments.ElementAt(index).ToDictionary();
            dynamic entry5 = new ExpandoObject();
            entry5.UniqueId = segments.ElementAt(index).UniqueId;
            entry5.AnsweringId = segments.ElementAt(index).AnsweringId;
            entry5.Media = segments.ElementAt(index).Media;
            entry5.ToId = segments.ElementAt(index).ToId;
            entry5.OriginatingId = segments.ElementAt(index).OriginatingId;
            entry5.AccountCodePkey = segments.ElementAt(index).AccountCodePkey;
            entry5.AnsweringId = segments.ElementAt(index).AnsweringId;
            entry5.ConvId = segments.ElementAt(index).ConvId;
            entry5.ConvType = segments.ElementAt(index).ConvType;
            entry5.CurrentQueueKey = segments.ElementAt(index).CurrentQueueKey;
            entry5.SegmentDisposition = "Complete";
            entry5.ConvStartTime = "20210308 094229";
            entry5.ConvEndTime = "20210308 094616";
            // Start and end are equal, so Complete is expected as a zero-length segment.
            entry5.SegmentStartTime = "20210308 094316";
            entry5.SegmentEndTime = "20210308 094316";
            entry5.FromName = "agent calling";
            entry5.FromAddress = "2315";
            entry5.ToName = "1387";
            // Here AnsweringParty is the caller 2315, the same as OriginatingParty, and no
            // CurrentQueueReporting member is set.
            entry5.AnsweringParty = "2315";
            entry5.OriginatingParty = "2315";

            this.AssertMock(dictionary5, entry5, string.Format("{0} Segment {1} ", tableName, index));
            this.AssertFacts(dictionary5, entry5, string.Format("{0} Segment {1} ", tableName, index));

            // Segment 5 - Worktimer..
            index = 5;
            // Worktimer segment at index 5, the last position checked.
            var dictionary6 = segments.ElementAt(index).ToDictionary();
            dynamic entry6 = new ExpandoObject();
            entry6.UniqueId = segments.ElementAt(index).UniqueId;
            entry6.AnsweringId = segments.ElementAt(index).AnsweringId;
            entry6.Media = segments.ElementAt(index).Media;
            entry6.ToId = segments.ElementAt(index).ToId;
            entry6.OriginatingId = segments.ElementAt(index).OriginatingId;
            entry6.AccountCodePkey = segments.ElementAt(index).AccountCodePkey;
            entry6.AnsweringId = segments.ElementAt(index).AnsweringId;
            entry6.ConvId = segments.ElementAt(index).ConvId;
            entry6.ConvType = segments.ElementAt(index).ConvType;
            entry6.CurrentQueueKey = segments.ElementAt(index).CurrentQueueKey;
            entry6.SegmentDisposition = "Worktimer";
            entry6.ConvStartTime = "20210308 094229";
            entry6.ConvEndTime = "20210308 094616";
            entry6.SegmentStartTime = "20210308 094316";
            // Worktimer spans the three minutes from the end of the answered period to the
            // conversation end, so its end equals ConvEndTime.
            entry6.SegmentEndTime = "20210308 094616";
            entry6.FromName = "agent calling";
            entry6.FromAddress = "2315";
            // ToName switches from the number 1387 to the literal "agent answering", while
            // AnsweringParty is back to 1387 and queue reporting back to 202.
            entry6.ToName = "agent answering";
            entry6.OriginatingParty = "2315";
            entry6.AnsweringParty = "1387";
            entry6.CurrentQueueReporting = "202";

            // These checks close the method; nothing is returned, and the number of segments is
            // never asserted.
            this.AssertMock(dictionary6, entry6, string.Format("{0} Segment {1} ", tableName, index));
            this.AssertFacts(dictionary6, entry6, string.Format("{0} Segment {1} ", tableName, index));
        }
    }
}
